/*
 * Data record tying a workflow guid string to a group child, with an optional designer flag; the
 * constructor starts its value collection empty, so values can be added without a null check.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database

{
    public class WfTrackingItem
    {
        public WfTrackingItem()
        {
            WfTrackingItemValue = new HashSet<WfTrackingItemValue>();
        }

        public int Id { get; set; }
        public int IdGroupChild { get; set; }
        public string WfGuid { get; set; }
        /// <summary>
        /// Nullable, so null is a third state apart from true and false.
        /// </summary>
        public bool? FromDesigner { get; set; }

        public GroupChild GroupChild { get; set; }
        public ICollection<WfTrackingItemValue> WfTrackingItemValue { get; set; }
    }
}
