/*
 * Declares asynchronous Azure AD group operations built on Microsoft Graph Group objects. They
 * cover lookups by name or id, creating security groups, adding and removing members and owners,
 * listing groups, and deletion. Attribute results come back as string key-value pairs, nested in
 * an outer list where several items are returned. Changes report success as a bool, while creation
 * returns a string.
 */
using Microsoft.Graph;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces
{
    public interface IAzureADGroupService
    {

        Task<List<KeyValuePair<string, string>>> GetGroupAttributesByGroupName(string groupName);
        Task<List<KeyValuePair<string, string>>> GetGroupAttributesByGroupID(string groupId);

        Task<string> CreateSecurityGroup(Group group);
        /// <summary>
        /// This overload also takes a list of role strings alongside the group being created.
        /// </summary>
        Task<string> CreateSecurityGroup(Group group, List<string> assignedRoles);

        Task<bool> AddMemberToGroup(string groupId, string userId);
        /// <summary>
        /// The plural forms take a list of user ids for a single group instead of one id.
        /// </summary>
        Task<bool> AddMembersToGroup(string groupId, List<string> userIds);

        Task<bool> AddOwnerToGroup(string groupId, string userId);
        Task<bool> AddOwnersToGroup(string groupId, List<string> userIds);

        Task<bool> RemoveOwnerFromGroup(string groupId, string userId);
        Task<bool> RemoveMemberFromGroup(string groupId, string userId);

        Task<string> GetGroupIdByName(string groupName);

        Task<List<string>> GetMembersUPNOfGroup(string groupId);

        Task<List<KeyValuePair<string, string>>> GetAllGroups();

        Task<List<List<KeyValuePair<string, string>>>> GetOwnersOfGroup(string groupId);
        Task<List<List<KeyValuePair<string, string>>>> GetAssignedGroups(string groupId);

        /// <summary>
        /// The group to delete can be chosen either by display name or by id.
        /// </summary>
        Task<bool> DeleteGroupByDisplayName(string displayName);
        Task<bool> DeleteGroupByGroupId(string groupId);
    }
}
