/*
 * Join row linking one tenant to one agent by id, with navigations to both.
 */
#nullable disable

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Database
{
    public class MappingTenantAgent
    {
        public int Id { get; set; }
        public int IdTenant { get; set; }
        public int IdAgent { get; set; }

        public Agents Agents { get; set; }
        public Tenant Tenant { get; set; }
    }
}
