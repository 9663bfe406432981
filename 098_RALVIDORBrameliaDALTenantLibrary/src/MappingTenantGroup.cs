/*
 * Join row pairing a tenant id with a group id, with no navigation properties.
 */
#nullable disable

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Database
{
    public class MappingTenantGroup
    {
        public int Id { get; set; }
        public int IdTenant { get; set; }
        public int IdGroup { get; set; }
    }
}
