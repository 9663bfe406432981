using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.UserLanguageDtos;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.AspNetCore.Http;
using Microsoft.Graph;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.UserManagementService.Interfaces
{
    /// <summary>
    /// Every member returns a Task except GetUsersInDnGroup, GetAllGroupsWithoutLocal and
    /// TestLDAPConnection. Those three block the caller until they return.
    /// </summary>
    public interface IUserManagementService
    {
        Task<bool> CheckUserRights(string clientHash, string userDomain, string userName);
        /// <summary>
        /// The users flag has no default, so every caller must state it.
        /// </summary>
        Task<GroupContainerDto> GetGroupByIdAsync(int id, bool users);
        /// <summary>
        /// groupsByUser is null when omitted. GetCategoriesForUserAsync takes the same optional
        /// list as groupByUser.
        /// </summary>
        Task<int> GetGroupChildIdForUser(string samAccount, string domain, List<string> groupsByUser = null);
        Task<GroupChildDto> GetUserById(int id);
        /// <summary>
        /// The group to check against is passed in by the caller as a GroupContainerDto.
        /// </summary>
        Task<bool> IsUserSuperAdmin(string sAMAccount, string domain, GroupContainerDto grp);
        /// <summary>
        /// The user's domain and the group's domain are separate arguments and may differ.
        /// externalIdOpt and accessTokenOpt are null when omitted.
        /// </summary>
        Task<bool> IsUserInGroup(string userName, string groupName, string domain, bool firstCall, string grpDomain, string externalIdOpt = null, string accessTokenOpt = null);
        Task<bool> CreateCacheForUsers();

        Task<bool> UpdateGroupChildNames();

        /// <summary>
        /// externalUser is false when omitted.
        /// </summary>
        Task<List<GroupUserBaseDto>> GetAllGroupsAsync(bool externalUser = false);

        Task<GroupChildDto> GetUserForSamAccountAsync(string account, string domain);

        Task<bool> IsUserAdminInGroupsAsync(string fullUsername);

        /// <summary>
        /// isAdmin and userID are required, but userID may be null. permissions and groupByUser are
        /// null when omitted.
        /// </summary>
        Task<List<WorkflowCategoryDto>> GetCategoriesForUserAsync(string username, string domain, bool isAdmin, int? userID, List<PermissionDto> permissions = null, List<string> groupByUser = null);

        /// <summary>
        /// The parameter order is category id, id, identifier, domain. Overloads with a similar
        /// name take userId, userName and domain in different positions, so positional arguments
        /// are easy to swap.
        /// </summary>
        Task<List<WorkflowTimestampDto>> GetTimestampsForCategAsync(int idCategory, int id, string identifier, string domain, bool loadAllProps = false);

        Task<List<WorkflowInfoElementDto>> GetInfoElementsForCategoryByUser(int categId, int userId, string userName, string domain, bool isAdmin = false);

        /// <summary>
        /// skipSource and skipScreenshot are both false when omitted.
        /// </summary>
        Task<List<WorkflowTimestampDto>> GetAllTimestampsForCategAsync(int categId, int userId, string userName, string domain, bool skipSource = false, bool skipScreenshot = false);

        Task<List<RuntimeGroupDto>> GetRuntimeGroupsForUserAsync(string userName, string userDomain);

        /// <summary>
        /// This overload is picked by its two string arguments. The parameterless
        /// GetLinuxRuntimeGroups further down shares the name and return type, so adding optional
        /// parameters to either one can make calls ambiguous.
        /// </summary>
        Task<Dictionary<string, int>> GetLinuxRuntimeGroups(string samAccount, string domain);

        Task<Dictionary<string, int>> GetAgentsForGroup(int groupid);

        Task<List<GroupChildDto>> GetUsersInAllSubGroups(GroupContainerDto container);

        List<string> GetUsersInDnGroup(GroupChildDto child, string domain);

        Task<Dictionary<string, string>> SearchActiveDirectory(string filter, string objectType, string ldap);

        Task<List<string>> PreviewADValues(string sCn, string sFilter, string sAttrib);

        /// <summary>
        /// Each result pairs two strings. PreviewADValuesWithDisplayWithType and
        /// PreviewADValuesBrowser take the same arguments but return three-string tuples.
        /// </summary>
        Task<List<Tuple<string, string>>> PreviewADValuesWithDisplay(string sCn, string sFilter, string sAttrib, string displayValueType, string sentValueType);

        Task<List<GroupUserBaseDto>> GetGroupsForUser(string samAccount, bool includeParents, string domain);

        Task<Tuple<string, string>> GetDefaultAdmin(int tenantID);

        Task<List<WorkflowCategoryDto>> GetWorkflowCategoriesForUserStaging(string username, string domain, bool isAdmin, int? userID);


        Task<List<WorkflowCategoryDto>> GetWorkflowCategoriesForUserStagingByParentName(string username, string domain, bool isAdmin, int? userID, string parentName = null);

        Task<Dictionary<string, int>> GetWindowsRuntimeGroups();

        Task<Dictionary<string, int>> GetAvailableWindowsRuntimeGroups();

        /// <summary>
        /// This takes both the sAM account and the full user name. The parameterless overloads
        /// return every group rather than one user's groups.
        /// </summary>
        Task<Dictionary<string, int>> GetWindowsRuntimeGroupsForUser(string samAccount, string fullUsername);

        Task<Dictionary<string, int>> GetLinuxRuntimeGroups();

        Task<List<RuntimeGroupDto>> GetRuntimeGroups();

        Task<List<string>> GetRoomsFromAD(int maxResults, string keyword, string domain);

        /// <summary>
        /// This takes the full user name as a single string. Most other lookups take the account
        /// and domain separately.
        /// </summary>
        Task<int> CreateOrGetUser(string fullUsername);

        Task<int> CreateOrGetExternalUserAsync(GroupChildDto groupChild, int tenantId = 0);

        Task<List<GroupChildDto>> GetAllChildrenInGroup(GroupContainerDto grouC);

        Task<List<GroupContainerDto>> GetAdminGroups();

        /// <summary>
        /// Performs a flat creation where the sent tree is created down to the Root, but without sub-groups and without child-processing
        /// Existing groups are reused, if they exist already. Group names are handled CI
        /// </summary>
        /// <param name="root">Either a single group or a tree of groups up to a root element</param>
        /// <returns></returns>
        Task<int> CreateGroup(GroupContainerDto root);

        /// <summary>
        /// The requesting user and domain are passed alongside the ids, matching DeleteGroupById.
        /// </summary>
        Task<bool> DeleteUserGroupMapping(int groupId, int childId, int tenantId, string requesterUser, string requesterDomain);

        /// <summary>
        /// This takes the whole list of runtime groups for the security group.
        /// EditExecutionGroupForSecurityGroup takes one group plus a removed flag.
        /// </summary>
        Task<bool> EditExecutionGroupsForSecurityGroup(int securityGroupID, List<RuntimeGroupDto> newAssignedGroups);

        /// <summary>
        /// Provides a dictionary containing only the runtime group ID's and names
        /// </summary>
        /// <param name="securityGroupId"></param>
        /// <returns></returns>
        Task<List<KeyValuePair<int, string>>> GetRuntimeGroupsAssignedToGroup(int securityGroupId);

        Task<bool> EditExecutionGroupForSecurityGroup(int securityGroupId, RuntimeGroupDto newAssignedGroups, bool removed);

        /// <summary>
        /// Gets all Children for provided AD-Group. Does this in a flat form and without child-processing
        /// </summary>
        /// <param name="path"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        Task<List<CustomDirectoryEntryDto>> GetDirectoryEntries(string path, string username, string password, string filter, bool usessl);

        /// <summary>
        /// showLocal is false when omitted.
        /// </summary>
        Task<List<AdDomainDto>> GetADDomains(bool showLocal = false);

        Task<AdDomainDto> GetLDAPValue(string domain);

        Task<bool> CreateUsersToGroup(int groupId, List<GroupChildDto> users);


        /// <summary>
        /// Retrieves the Tenant a user should log in under
        /// Queried from the user<->tenant mapping or from the TenantId in a clientHash
        /// the Tenant is then checked for the validity of the executed login:
        /// the user<->tenant mapping is to be checked instantly while the clientHash is checked against the Idle/Grace Period
        /// so this method may check the logon-validity and throw exceptions describing the logon-error
        /// </summary>
        /// <param name="fullUserName"></param>
        /// <param name="clientHash"></param>
        /// <param name="providerClientId">Tenant ClientId from the key of the CookieMiddleware config</param>
        /// <returns>Tenant to login user to and wether user rights are to be checked for login</returns>
        Task<Tuple<int, bool>> LogonTenant(string fullUserName, string clientHash, string externalId = null, string externalToken = null, string providerClientId = null);
        
        /// <summary>
        /// This returns a list of tenant ids where LogonTenant returns one id plus a flag.
        /// adminsOnly has no default, so every caller must decide it.
        /// </summary>
        Task<List<int>> LogonAllTenants(string fullUserName, string clientHash, bool adminsOnly, string externalId = null, string externalToken = null, string providerClientId = null);

        /// <summary>
        /// This identifies the tenant by an int clientId, while LogonTenant and LogonAllTenants
        /// take the string clientHash.
        /// </summary>
        Task<bool> Logon(string fullUserName, int clientId, string externalId = null, string externalToken = null);

        Task<bool> ClearCategoryPermissionMapping(int idPermission);

        Task<List<int>> GetMappedCategoriesForPermission(int permissionId);

        Task<List<Tuple<int, string>>> GetMappedDisplayNamesForPermission(int permissionId);

        /// <summary>
        /// With params, callers may pass no category ids, one id or an array. In the expanded form,
        /// passing none yields an empty array rather than null.
        /// </summary>
        Task<bool> AddMappingCategoryPermission(int idPermission, params int[] idCategories);

        /// <summary>
        /// These two arrays are ordinary parameters, not params, so callers must always supply
        /// both, and either may be null.
        /// </summary>
        Task<bool> AddMappingDisplayNamesPermission(int idPermission, int[] idCategories, int[] idDisplayNames);

        List<GroupUserBaseDto> GetAllGroupsWithoutLocal();

        /// <summary>
        /// isAdmin has no default here, unlike GetInfoElementsForCategoryByUser where it is false
        /// when omitted.
        /// </summary>
        Task<List<WorkflowTimestampDto>> GetTimestampsForCategCore(int categID, int userID, string username, string domain, bool isAdmin);

        Task<bool> IsExternalUserInGroup(string externalId, string identifier);

        /// <summary>
        /// Will retrieve sites for a AD domain. If either name is not provided, will get it from config.
        /// </summary>
        /// <returns></returns>
        Task<List<string>> GetDirectorySites(string name, string username, string password);

        Task<bool> AddDomain(AdDomainDto domain, int tenantId = 0);

        /// <summary>
        /// Unlike AddDomain, which only reports success as a bool, this returns an int.
        /// </summary>
        Task<int> AddDomainWithId(AdDomainDto domain, int tenantId = 0);

        Task<bool> DeleteDomain(int id);

        Task<bool> EditDomain(AdDomainDto domain);

        bool TestLDAPConnection(LdapConnectionVM connection);

        #region Group/tenant

        /// <summary>
        /// tenantId is 0 when omitted. The same default appears on CreateUserGroupMapping,
        /// AddDomain, AddDomainWithId, AddDomainNew, CreateOrGetExternalUserAsync and
        /// AddCustomUser.
        /// </summary>
        Task<int> CreateUser(GroupChildDto user, int tenantId = 0);

        Task CreateUserGroupMapping(int idUser, int idGroup, int tenantId = 0);

        #endregion Group/tenant

        #region workflow rights

        /// <summary>
        /// Callers can read the result through the element names Users and Groups, so renaming them
        /// breaks those callers at compile time. The same applies to GetRightsForInfoElement.
        /// </summary>
        Task<(List<GroupChildDto> Users, List<GroupContainerDto> Groups)> GetRightsForTimestamp(int timestampId);

        Task<(List<GroupChildDto> Users, List<GroupContainerDto> Groups)> GetRightsForInfoElement(int infoId);

        /// <summary>
        /// Each tuple is a user or group id and whether it is a group. Keep this method and
        /// SaveInfoElementUserRights in step when either changes.
        /// </summary>
        Task<bool> SaveWorkflowUserRights(int timestampId, List<(int userAndGroupId, bool isGroup)> userAndGroupIds);

        Task<bool> SaveInfoElementUserRights(int infoId, List<(int userAndGroupId, bool isGroup)> userAndGroupIds);

        Task<bool> CheckOldRestApiUser(string username, string domain, string clientHash, string password);

        #endregion workflow rights

        #region GD specific functions

        Task<int> EditGroup(int id, GroupContainerDto root);

        /// <summary>
        /// Handles deletion of groups. Disables groups in current tenant, if tenant is sent
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="tenantId"></param>
        /// <returns></returns>
        Task<bool> DeleteGroupById(int groupId, int tenantId, string requesterUser, string requesterDomain);

        /// <summary>
        /// Loads the properties of a Directory entry once
        /// </summary>
        /// <param name="customEntry"></param>
        /// <returns></returns>
        Task<CustomDirectoryEntryDto> LoadDirectoryEntryProperties(CustomDirectoryEntryDto customEntry);

        /// <summary>
        /// Gets all Children for provided AD-Group. Reccursive
        /// </summary>
        /// <param name="directoryEntry">Entry representing the directory element</param>
        /// <param name="filter">Additive filter expression such as objectClass</param>
        /// <param name="searchScope">One of the values of System.DirectoryServices.SearchScope</param>
        /// <returns></returns>
        Task<List<CustomDirectoryEntryDto>> GetDirectoryEntriesByEntry(CustomDirectoryEntryDto directoryEntry, string filter, int searchScope);

        /// <summary>
        /// Gets all children from current tenant DB
        /// </summary>
        /// <returns></returns>
        Task<List<GroupChildDto>> GetAllChildrenAsync();

        #endregion GD specific functions



        #region Group/tenant
        Task<bool> IsUserMasterTenant(string samAccount, string domain);
        #endregion Group/tenant

        /// <summary>
        /// GD specific
        /// Will return a list with 3 values: DisplayName, ActualValue,  entire, individual Attribute
        /// </summary>
        /// <param name="sCn"></param>
        /// <param name="sFilter"></param>
        /// <param name="sAttrib"></param>
        /// <param name="displayValueType"></param>
        /// <param name="sentValueType"></param>
        /// <returns></returns>
        Task<List<Tuple<string, string, string>>> PreviewADValuesWithDisplayWithType(string sCn, string sFilter, string sAttrib, string displayValueType, string sentValueType);

        /// <summary>
        /// will return all attributes when only one is populated
        /// </summary>
        /// <param name="sCn"></param>
        /// <param name="sFilter"></param>
        /// <param name="sAttrib"></param>
        /// <param name="displayValueType"></param>
        /// <param name="sentValueType"></param>
        /// <returns></returns>
        Task<List<Tuple<string, string, string>>> PreviewADValuesBrowser(string sCn, string sFilter, string sAttrib, string displayValueType, string sentValueType);
        /// <summary>
        /// groupId is nullable, so callers can check a name with or without a group id.
        /// </summary>
        Task<bool> CheckGroupNameExistsAsync(string groupname, int? groupId);
        Task<bool> CheckIfHasChildrenAsync(string groupname);
        /// <summary>
        /// get the internal Id of an externalUser by his external Id
        /// </summary>
        /// <param name="id">external Id</param>
        /// <returns>internal id</returns>
        Task<int> GetExternalGroupChildIdAsync(string id);
        Task<bool> IsExternalUserAdminInGroupAsync(string userName, string accessToken);
        Task<List<GroupUserBaseDto>> GetGroupsForExternalUserAsync(string id, IEnumerable<string> azureGroupIds, string accessToken);

        Task<AdDomainDto> GetDomainAsync(int id);

        Task<List<GroupContainerDto>> GetAllFlatGroups();

        /// <summary>
        /// groupIds is null when omitted.
        /// </summary>
        Task<List<int>> GetAllGroupChildIdsForUser(int userId, List<int> groupIds = null);
        Task<List<int>> GetAllGroupIdsForUser(int userId);

        /// <summary>
        /// depricated, no list of idenitfiers and domain for groupchild table
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="domainName"></param>
        /// <returns></returns>
        Task<int> GetUserIdByIdentifierAndDomain(string identifier, string domainName);
        Task<bool> GetUserSessionConfiguration(UserVM user, int clientId);
        /// <summary>
        /// This has the same parameters and return type as AddDomainWithId. Callers choose between
        /// them by name only.
        /// </summary>
        Task<int> AddDomainNew(AdDomainDto domain, int tenantId = 0);

        Task<LanguageDto> GetUserLanguage(UserLanguageDto model);
        Task<bool> SetUserLanguage(UserLanguageDto model);
        /// <summary>
        /// This takes no arguments, unlike GetUserLanguageIdByUserId. Both return int?, so callers
        /// must handle null.
        /// </summary>
        Task<int?> GetUserLanguageId();
        Task<int?> GetUserLanguageIdByUserId(int userId);
        Task<List<LanguageDto>> GetAllLanguages();
        Task<bool> SetDefaultTenantLanguage(UserLanguageDto model);
        /// <summary>
        /// Each entity translator here has a Dto counterpart with the same shape further down. A
        /// new translatable item type needs both forms to match. goUp and goDown are false when
        /// omitted.
        /// </summary>
        Task<List<Category>> TranslateCategories(List<Category> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WfDisplayName>> TranslateDisplayNames(List<WfDisplayName> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WfVersion>> TranslateVersions(List<WfVersion> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WfTimestamp>> TranslateTimestamps(List<WfTimestamp> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WfParameterGroup>> TranslateParameterGroups(List<WfParameterGroup> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WfParameter>> TranslateParameters(List<WfParameter> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WfParameterConfig>> TranslateParameterConfigs(List<WfParameterConfig> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WorkflowCategoryDto>> TranslateCategoriesDto(List<WorkflowCategoryDto> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WorkflowDisplayNameDto>> TranslateDisplayNamesDto(List<WorkflowDisplayNameDto> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WorkflowVersionDto>> TranslateVersionsDto(List<WorkflowVersionDto> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WorkflowTimestampDto>> TranslateTimestampsDto(List<WorkflowTimestampDto> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WorkflowParameterGroupDto>> TranslateParameterGroupsDto(List<WorkflowParameterGroupDto> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WorkflowParameterDto>> TranslateParametersDto(List<WorkflowParameterDto> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        Task<List<WfParameterConfigDto>> TranslateParameterConfigsDto(List<WfParameterConfigDto> objs, int userLanguageId, bool goUp = false, bool goDown = false);
        /// <summary>
        /// Unlike the list translators, this one takes a single object and has no goUp or goDown
        /// switches.
        /// </summary>
        Task<WorkflowStartParametersDto> TranslateWorkflowStartParametersDto(WorkflowStartParametersDto obj, int userLanguageId);

        Task<int> AddCustomUser(int idGroup, GroupChildDto child, CustomUser user, int tenantId = 0);
        Task<CustomUser> GetCustomUserById(int idCustomUser);
        Task<bool> RemoveCustomUser(int idCustomUser);
        Task<bool> EditCustomUser(int idCustomUser, CustomUser userToEdit, GroupChildDto child);
        Task<bool> ToggleUser(bool makeActive, int idCustomUser);
        Task<CustomUser> GetCustomUserForGChildId(int idGChild);
        Task<bool> ChangePassword(string logonName, string newPassword);
        Task<int> GetTotalUserAccessCount();
        Task<bool> IsSuperAdminOrMaster(string user, string domain);

        /// <summary>
        /// GD specific
        /// Use this if the user with the Id is admin in the group. If the user with the Id is not admin in the group, will return
        /// a List with ZERO count
        /// Use this to show this in the Admin area
        /// 
        /// Versus GetWorkflowCategoriesForUserStaging, which should be used when you have a runtime user or if the user
        /// is not assigned to the group. When the user is not assigned to a group, but has global rights, will get the global category structure
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        Task<List<WorkflowCategoryDto>> GetAdminCategories(int userId, bool includeSnippetCategories = true);

        Task<List<WorkflowInfoElementDto>> TranslateInfoElementsDto(List<WorkflowInfoElementDto> infos, int userLanguageId);

        /// <summary>
        /// GD specific. checks if there is only one super admin
        /// </summary>
        /// <returns>Or-result</returns>
        Task<bool> CheckIfLastSuperAdmin();

        /// <summary>
        /// return a list of users with Master-Access
        /// </summary>
        /// <returns>List of tuples. 1. Domain, 2. identifier</returns>
        Task<List<(string, string)>> GetMasterUsers();

        Task<List<string>> GetADGroupsByUsername(string userName, string domain);

        /// <summary>
        /// GD specific function, use this for Viewer functions (displaying related stuff)
        /// </summary>
        /// <param name="categId"></param>
        /// <param name="userId"></param>
        /// <param name="userName"></param>
        /// <param name="domain"></param>
        /// <param name="isAdmin"></param>
        /// <returns></returns>


        Task<List<WorkflowTimestampDto>> GetTimestampsForCategAsync2(int categId, int userId, string userName, string domain, bool loadAllProps = false, bool isAdmin = false, List<string> groupsByUser = null);
    }
}
