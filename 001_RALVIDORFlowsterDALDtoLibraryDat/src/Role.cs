using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Role
    {
        public Role()
        {
            RoleGroup = new HashSet<RoleGroup>();
            RoleMapping = new HashSet<RoleMapping>();
            RoleUser = new HashSet<RoleUser>();
        }

        public int Id { get; set; }
        public bool? ApproveByAll { get; set; }
        public int? Delay { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public bool? SequentialApproval { get; set; }

        public ICollection<RoleGroup> RoleGroup { get; set; }
        public ICollection<RoleMapping> RoleMapping { get; set; }
        public ICollection<RoleUser> RoleUser { get; set; }
    }
}
