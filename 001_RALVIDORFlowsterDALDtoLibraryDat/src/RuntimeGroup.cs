using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class RuntimeGroup
    {
        public RuntimeGroup()
        {
            RuntimeBinding = new HashSet<RuntimeBinding>();
            RuntimeGroupSecurityGroupMapping = new HashSet<RuntimeGroupSecurityGroupMapping>();
        }

        public int Id { get; set; }
        public string GroupName { get; set; }
        public bool? Type { get; set; }

        public ICollection<RuntimeBinding> RuntimeBinding { get; set; }
        public ICollection<RuntimeGroupSecurityGroupMapping> RuntimeGroupSecurityGroupMapping { get; set; }
    }
}
