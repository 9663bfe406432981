namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class AdDomains
    {
        public int Id { get; set; }
        public bool? IsMachineDomain { get; set; }
        public string Ldap { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string ShortName { get; set; }
        public string SiteName { get; set; }
        public bool? UseSsl { get; set; }
        public string Username { get; set; }
        public string NameFQ { get; set; }
        public string SearchScope { get; set; }
    }
}
