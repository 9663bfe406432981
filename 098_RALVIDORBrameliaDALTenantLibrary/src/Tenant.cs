/*
 * Entity for a tenant with a name and a logo stored as raw bytes, linked to agents, databases and
 * users through mapping rows.
 */
using System.Collections.Generic;

#nullable disable

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Database
{
    public class Tenant
    {
        public Tenant()
        {
            // All three collections start empty, so code can iterate or add to them before
            // anything is loaded.
            MappingTenantAgent = new HashSet<MappingTenantAgent>();
            MappingTenantDatabase = new HashSet<MappingTenantDatabase>();
            MappingTenantUser = new HashSet<MappingTenantUser>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public byte[] Logo { get; set; }

        public ICollection<MappingTenantAgent> MappingTenantAgent { get; set; }
        public ICollection<MappingTenantDatabase> MappingTenantDatabase { get; set; }
        public ICollection<MappingTenantUser> MappingTenantUser { get; set; }
    }
}
