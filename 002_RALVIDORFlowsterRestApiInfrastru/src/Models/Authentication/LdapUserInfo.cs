/*
 * Holds the directory attributes read for one LDAP user as plain strings: object GUID,
 * distinguished name, names, mail, logon names and domain.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication
{
    public class LdapUserInfo
    {
        public string ObjectGuid { get; set; }
        public string DN { get; set; } // distinguishedName
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string UserPrincipalName { get; set; }
        public string SAMAccountName { get; set; }
        public string Domain { get; set; }
        public string DisplayName { get; set; }
    }
}
