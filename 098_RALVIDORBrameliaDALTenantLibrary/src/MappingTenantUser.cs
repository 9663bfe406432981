/*
 * Join row linking one tenant to one user by id, with navigations to both.
 */
#nullable disable

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Database
{
    public class MappingTenantUser
    {
        public int Id { get; set; }
        public int IdTenant { get; set; }
        public int IdUser { get; set; }

        public Tenant Tenant { get; set; }
        public User User { get; set; }
    }
}
