/*
 * LDAP connection settings: credentials, FQDN, host, port, path and search scope. All members are
 * virtual, and UseSSL defaults to false.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class LdapConnectionVM
    {
        public virtual string Username { get; set; }
        public virtual string Password { get; set; }
        public virtual string FQDN { get; set; }
        public virtual string Host { get; set; }
        public virtual int Port { get; set; }
        public virtual bool UseSSL { get; set; } = false;
        public virtual string LdapPath { get; set; }
        public virtual string SearchScope { get; set; }
    }
}
