/*
 * Pairs a tenant name with an authentication provider type number.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    public class AuthProviderViewModel
    {
        public string TenantName { get; set; }
        public int ProviderType { get; set; }
    }
}
