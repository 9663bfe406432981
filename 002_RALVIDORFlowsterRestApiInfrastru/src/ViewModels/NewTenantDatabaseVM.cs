/*
 * Groups the input for a new tenant database. It combines the connection settings with an AD
 * domain, a super admin name, a portal name and icon, and a custom admin user. All members are
 * virtual.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class NewTenantDatabaseVM
    {
        public virtual NewTenantDatabaseConnectionVM NewTenantDatabaseConnectionVM { get; set; }
        public virtual AdDomainDto AdDomainDto { get; set; }
        public virtual string SuperAdmin { get; set; }
        public virtual string PortalName { get; set; }
        public virtual byte[] Icon { get; set; }
        public virtual CustomUser CustomAdmin{ get; set; }
    }
}
