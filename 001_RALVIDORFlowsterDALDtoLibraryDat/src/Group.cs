using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Group
    {
        public Group()
        {
            GroupChildMapping = new HashSet<GroupChildMapping>();
            RoleGroup = new HashSet<RoleGroup>();
            RuntimeGroupSecurityGroupMapping = new HashSet<RuntimeGroupSecurityGroupMapping>();
            ScriptFolderGroupMapping = new HashSet<ScriptFolderGroupMapping>();
            ScriptGroupMapping = new HashSet<ScriptGroupMapping>();
            ServicePortalGroup = new HashSet<ServicePortalGroup>();
            WebServiceGroup = new HashSet<WebServiceGroup>();
            WfGroup = new HashSet<WfGroup>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public int? ParentId { get; set; }
        public string Type { get; set; }
        public string ExternalId { get; set; }
        public bool? IsExternalGroup { get; set; }
        public int? ProviderId { get; set; }

        public ICollection<GroupChildMapping> GroupChildMapping { get; set; }
        public ICollection<RoleGroup> RoleGroup { get; set; }
        public ICollection<RuntimeGroupSecurityGroupMapping> RuntimeGroupSecurityGroupMapping { get; set; }
        public ICollection<ScriptFolderGroupMapping> ScriptFolderGroupMapping { get; set; }
        public ICollection<ScriptGroupMapping> ScriptGroupMapping { get; set; }
        public ICollection<ServicePortalGroup> ServicePortalGroup { get; set; }
        public ICollection<WebServiceGroup> WebServiceGroup { get; set; }
        public ICollection<WfGroup> WfGroup { get; set; }
    }
}
