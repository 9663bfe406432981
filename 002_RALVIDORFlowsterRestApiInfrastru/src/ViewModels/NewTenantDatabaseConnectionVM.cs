/*
 * Connection settings for a new tenant's database: tenant name and logo, database and server
 * names, an authentication option string, and user credentials. All members are virtual.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class NewTenantDatabaseConnectionVM
    {
        public virtual string TenantName { get; set; }
        public virtual byte[] TenantLogo { get; set; }
        public virtual string DatabaseName { get; set; }
        public virtual string ServerName { get; set; }
        public virtual string AuthenticationOption{ get; set; }
        public virtual string UserName { get; set; }
        public virtual string UserPassword { get; set; }
    }
}
