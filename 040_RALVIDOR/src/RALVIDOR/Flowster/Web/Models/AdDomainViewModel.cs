/*
 * Holds the connection settings of one directory domain as mutable properties. UseSSL and
 * SearchScope are strings, and IsMachineDomain is nullable so an unset value stays distinct from
 * false.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class AdDomainViewModel
    {
        public int Id { get; set; }
        public string FQDN { get; set; }
        public string ShortName { get; set; }
        public string LDAP { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool? IsMachineDomain { get; set; }
        public string UseSSL { get; set; }
        public string SiteName { get; set; }
        public string Host { get; set; }
        public string SearchScope { get; set; }
    }
}
