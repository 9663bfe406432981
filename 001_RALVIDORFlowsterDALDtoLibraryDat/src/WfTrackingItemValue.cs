/*
 * One timestamped string value for a tracking item; its id is a long rather than the int used
 * elsewhere, and it holds the parent item both by id and by reference.
 */
using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database

{
    public class WfTrackingItemValue
    {
        public long Id { get; set; }
        public int IdWfTrackingItem { get; set; }
        public string Value { get; set; }
        public DateTime Timestamp { get; set; }

        public WfTrackingItem WfTrackingItem { get; set; }
    }
}
