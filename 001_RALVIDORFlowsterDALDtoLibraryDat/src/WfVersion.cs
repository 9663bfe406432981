/*
 * Data record for a named version under a display name; it owns its WfTimestamp entries, which the
 * constructor starts as an empty set, and carries a nullable IsDeleted flag.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfVersion
    {
        public WfVersion()
        {
            WfTimestamp = new HashSet<WfTimestamp>();
        }

        public int Id { get; set; }
        public int IdWfDisplayName { get; set; }
        public string Name { get; set; }
        public bool? IsDeleted { get; set; }

        public WfDisplayName WfDisplayName { get; set; }
        public ICollection<WfTimestamp> WfTimestamp { get; set; }
    }
}
