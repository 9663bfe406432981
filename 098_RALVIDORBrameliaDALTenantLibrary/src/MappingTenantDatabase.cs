/*
 * Join row linking one tenant to one database; TenantHelper reads these to build connection
 * strings.
 */
#nullable disable

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Database
{
    public class MappingTenantDatabase
    {
        public int Id { get; set; }
        public int IdTenant { get; set; }
        public int IdDatabase { get; set; }

        public Database Database { get; set; }
        public Tenant Tenant { get; set; }
    }
}
