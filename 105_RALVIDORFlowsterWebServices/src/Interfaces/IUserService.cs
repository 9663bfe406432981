/*
 * Declares the asynchronous operations for users, groups, directory domains, access rights,
 * external sign-in users and languages. Groups are GroupContainerDto containers and their members
 * are GroupChildDto children. On-premises users are found by account name plus domain, and
 * external users by a string id. Several methods take tuples or view models, so one call carries
 * every value it needs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.UserLanguageDtos;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    public interface IUserService
    {
        #region GetGroups
        Task<bool> IsUserAdminInGroupAsync(string userName);
        /// <summary>
        /// Resolves a user name and domain to an int id, the same kind of child id that
        /// DeleteUserGroupMapping and GetCustomUserForGChildId take.
        /// </summary>
        Task<int> GetGroupChildIdAsync(string userName, string domain);
        Task<List<GroupContainerDto>> GetAdminGroups();
        Task<List<GroupChildDto>> GetAllChildrenInGroup(int containerId);
        /// <summary>
        /// Each tuple pairs a username with a name.
        /// </summary>
        Task<List<(string username, string name)>> GetMasterUsers();
        Task<List<GroupContainerDto>> GetAllGroups();
        Task<int> CreateGroup(GroupContainerDto root);
        /// <summary>
        /// includeParents chooses whether the groups above the direct ones are also returned.
        /// </summary>
        Task<List<GroupContainerDto>> GetGroupsForUser(string samAccount, bool includeParents, string domain);
        Task<bool> DeleteUserGroupMapping(int groupId, int childId);
        Task<GroupChildDto> GetUserForSamAccount(string account, string domain);
        Task<Dictionary<string, int>> GetAgentsForGroup(int groupid);
        Task<bool> EditExecutionGroupsForSecurityGroup(ExecutionGroupSecurityVM executionGroupSecurity);
        Task<List<KeyValuePair<int, string>>> GetRuntimeGroupsAssignedToGroup(int securityGroupId);
        Task<bool> EditExecutionGroupForSecurityGroup(ExecutionGroupSecurityVM executionGroupSecurity);
        #endregion
        #region AD
        Task<List<CustomDirectoryEntryDto>> GetDirectoryEntries(DirectoryEntryVM entry);
        Task<AdDomainDto> GetDomainAsync(int domainId);
        Task<List<AdDomainDto>> GetADDomains(bool showLocal = false);
        Task<AdDomainDto> GetLDAPValue(string domain);
        Task<bool> CreateUsersToGroup(UserToGroupVM userToGroup);
        Task<List<string>> GetADSites(string name, string username, string password);
        /// <summary>
        /// AdDomain reports success as a bool, while AdDomainNew returns an int for the added
        /// domain.
        /// </summary>
        Task<bool> AdDomain(AdDomainDto domain);
        Task<int> AdDomainNew(AdDomainDto domain);
        Task<bool> DeleteDomain(int id);
        Task<bool> EditDomain(AdDomainDto domain);
        Task<bool> TestLDAPConnection(LdapConnectionVM connection);
        #endregion
        #region Rights
        /// <summary>
        /// Returns two lists together: the users and groups selected for the timestamp, and a list
        /// of groups.
        /// </summary>
        Task<(List<GroupChildDto> userAndGroupsSelected, List<GroupContainerDto> groups)> GetRightsForTimestamp(int timestampId);
        Task<(List<GroupChildDto> userAndGroupsSelected, List<GroupContainerDto> groups)> GetRightsForInfoElement(int infoId);
        /// <summary>
        /// Each pair holds an id and an isUser flag, because the one list mixes user ids and group
        /// ids.
        /// </summary>
        Task<bool> SaveWorkflowUserRights(int timestampId, List<(int id, bool isUser)> userAndGroupIds);
        Task<bool> SaveInfoElementUserRights(int infoId, List<(int id, bool isUser)> userAndGroupIds);
        Task<int> EditGroup(GroupContainerEditVM groupVM);
        Task<GroupContainerDto> GetGroupById(int id);
        Task<bool> DeleteGroupById(int id);
        Task<bool> IsUserInGroup(UserInGroupVM userInGroup);
        Task<CustomDirectoryEntryDto> LoadDirectoryEntryProperties(CustomDirectoryEntryDto entry);
        Task<List<CustomDirectoryEntryDto>> GetDirectoryEntriesByEntry(ADEntrySearchVM search);
        Task<List<GroupChildDto>> GetAllChildrenAsync();
        Task<bool> UserIsSuperAdmin(string samAccount, string domain);
        /// <summary>
        /// groupId is nullable, so a name can be checked before the group has an id; the nullable
        /// result allows an outcome other than true or false.
        /// </summary>
        Task<bool?> CheckGroupNameExists(string groupName, int? groupId);
        Task<bool?> CheckIfHasChildren(string groupName);
        Task<List<GroupContainerDto>> GetAllFlatGroups();
        #region External SSO
        /// <summary>
        /// External users are identified by a string id; the admin and group lookups also need that
        /// user's access token.
        /// </summary>
        Task<int> GetExternalGroupChildIdAsync(string id);
        Task<bool> IsExternalUserAdminInGroupAsync(string id, string accessToken);
        Task<List<GroupContainerDto>> GetGroupsForExternalUser(string username, string accesstoken);
        Task<bool> IsExternalUserInGroup(string externalId, string identifier);
        #endregion
        #endregion
        #region User
        Task<LanguageDto> GetUserLanguage(UserLanguageDto model);
        Task<bool> SetUserLanguage(UserLanguageDto model);
        Task<List<LanguageDto>> GetAllLanguages();
        Task<bool> SetDefaultTenantLanguage(UserLanguageDto model);
        /// <summary>
        /// One tuple carries the container id, the group child and the custom user, and an int
        /// comes back.
        /// </summary>
        Task<int> AddCustomUser((int idContainer, GroupChildDto child, CustomUser user) data);
        Task<CustomUser> GetCustomUserById(int idCustomUser);
        Task<bool> RemoveCustomUser(int idCustomUser);
        Task<bool> EditCustomUser(CustomUser userToEdit, GroupChildDto child);
        Task<bool> ToggleUser((bool state, int id) data);
        Task<CustomUser> GetCustomUserForGChildId(int idGChild);
        Task<bool> ChangePassword((string newPassword, string activationGuid) data);
        /// <summary>
        /// Returns a Tuple of the GroupChild entity and its CustomUser found by logon name.
        /// </summary>
        Task<Tuple<GroupChild, CustomUser>> FindCustomUser(string logonName);
        Task<bool> CheckIfLastSuperAdmin();
        /// <summary>
        /// Has the same signature as UserIsSuperAdmin above; both take an account name and a
        /// domain.
        /// </summary>
        Task<bool> IsUserSuperAdmin(string samAccount, string domain);
        Task<List<string>> GetADGroupsByUsername(string username, string domain);
        #endregion
    }
}
