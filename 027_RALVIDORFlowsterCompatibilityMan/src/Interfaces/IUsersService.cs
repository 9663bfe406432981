/*
 * Contract for the LDAP and local-group checks. Unlike the other contracts here, these methods are
 * synchronous and take value tuples as their inputs.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace RALVIDOR.Flowster.CompatibilityManagementService.Interfaces
{
    public interface IUsersService
    {
        bool TestLDAPConnection(LdapConnectionVM connection);
        bool IsUserInLocalGroup((string Group, string UserName, string Password) data);
        LocalGroupMembersVM GetLocalGroupMembers((string UserName, string Password) data);
    }
}
