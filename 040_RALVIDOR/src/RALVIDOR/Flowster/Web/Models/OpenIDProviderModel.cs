/*
 * Holds an OpenID provider's client registration: its display settings, client credentials,
 * redirect URI, scope and issuer, along with the endpoint addresses it uses.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class OpenIDProviderModel
    {
        public int Id { get; set; }
        public byte[] Icon { get; set; }
        public int ProviderType { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string ShowProviderOnLogin { get; set; }

        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string RedirectUri { get; set; }
        public string Scope { get; set; }
        public string Issuer { get; set; }
        

        /// <summary>
        /// Most of these snake_case names match keys of an OpenID Connect discovery document, so a
        /// serializer that maps by exact name can fill them.
        /// </summary>
        public string token_endpoint { get; set; }
        public string authorization_endpoint { get; set; }
        public string logout_endpoint { get; set; }
        public string revocation_endpoint { get; set; }
        public string jwks_uri { get; set; }


        public string base_url { get; set; }
        public string userinfo_endpoint { get; set; }
    }
}
