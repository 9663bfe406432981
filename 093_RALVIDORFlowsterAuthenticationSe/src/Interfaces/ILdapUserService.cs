/*
 * Declares LDAP user operations: checking a password against a user's distinguished name, and
 * finding a user by username, SAM account name or user principal name.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AuthenticationService.Interfaces
{
    public interface ILdapUserService
    {
        Task<bool> CheckPassword(string userDN, string password);
        Task<LdapUserInfo> FindUserByUsername(string username);
        Task<LdapUserInfo> FindUserBySAMAccountName(string fullSAMAccountName);
        Task<LdapUserInfo> FindUserByUserPrincipalName(string userPrincipalName);
    }
}
