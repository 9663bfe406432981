using Microsoft.Graph;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces
{
    /// <summary>
    /// Declares asynchronous Azure AD user operations, keyed mostly by user principal name. They
    /// create members or invited guests with a redirect URL, change activation, delete, and read a
    /// user, its id or its attributes. They also list users with a filter or as a delta, and update
    /// a user together with its manager's UPN.
    /// </summary>
    public interface IAzureADUserService
    {
        Task<bool> CreateUser(User newUser);
        Task<bool> CreateGuestUser(User invitedUser, string inviteRedirectUrl);

        Task<bool> ChangeUserActivation(string userPrincipalName, bool newUserActivation);
        Task<bool> DeleteUser(string userPrincipalName);
        Task<User> GetUser(string userPrincipalName);
        Task<List<KeyValuePair<string, string>>> GetUserAttributes(string userPrincipalName, string filter);
        Task<List<List<KeyValuePair<string, string>>>> GetUserDelta();
        Task<string> GetUserId(string userUPN);
        Task<bool> UpdateUser(User user, string userPrincipalName, string userPrincipalNameManager);
        Task<List<List<KeyValuePair<string, string>>>> GetUserList(string filter);
    }
}
