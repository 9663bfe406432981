namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class OpenIdconfigure
    {
        public int Id { get; set; }
        public int RedirectUserNameAttribute { get; set; }
        public string RedirectUrl { get; set; }
        public string ClientID { get; set; }
        public string ClientSecret { get; set; }
        public string MetadataAddress { get; set; }
        public string ScopeList { get; set; }
        public string Certificate { get; set; }
        public string StoredCertificateValue { get; set; }
        public string IssuerUri { get; set; }
        public string TransformUserNameForClaim { get; set; }
        public string TransformSearchParameter { get; set; }
        public string TransformedUserNameStoreSql { get; set; }
        public string TransformExtraSelectParam { get; set; }
        public int IdProvider { get; set; }
    }
}
