namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class OpenIdconfigure
    {
        public int Id { get; set; }
        public int IdProvider { get; set; }
        public string AuthorizationEndpoint { get; set; }
        public string BaseUrl { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string Issuer { get; set; }
        public string JwksUri { get; set; }
        public string LogoutEndpoint { get; set; }
        public string RedirectUri { get; set; }
        public string RevocationEndpoint { get; set; }
        public string Scope { get; set; }
        public string TokenEndpoint { get; set; }
        public string UserInfoEndpoint { get; set; }
    }
}
