/*
 * Access check input: an access token, a tenant name and a provider type held as a plain int.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class UserHasAccessViewModel
    {
        public string AccessToken { get; set; }

        public string TenantName { get; set; }

        public int providerType { get; set; }
    }
}
