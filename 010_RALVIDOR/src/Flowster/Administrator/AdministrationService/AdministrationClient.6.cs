namespace RALVIDOR.Flowster.Administrator.AdministrationService {
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Threading.Tasks;
    using System.ServiceModel;
    
    
    public partial class AdministrationClient : System.ServiceModel.ClientBase<RALVIDOR.Flowster.Administrator.AdministrationService.IAdministration>, RALVIDOR.Flowster.Administrator.AdministrationService.IAdministration {
        
        public System.Threading.Tasks.Task CreateUserGroupMappingAsync(int id_user, int id_group, int tenantId, string token) {
            return base.Channel.CreateUserGroupMappingAsync(id_user, id_group, tenantId, token);
        }
        
        public GroupContainer GetGroupById(int id, int tenantId, string token) {
            return base.Channel.GetGroupById(id, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<GroupContainer> GetGroupByIdAsync(int id, int tenantId, string token) {
            return base.Channel.GetGroupByIdAsync(id, tenantId, token);
        }
        
        public System.Collections.Generic.List<GroupContainer> GetAdminGroups(int tenantId, string token) {
            return base.Channel.GetAdminGroups(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GroupContainer>> GetAdminGroupsAsync(int tenantId, string token) {
            return base.Channel.GetAdminGroupsAsync(tenantId, token);
        }
        
        public GroupChild GetUserById(int id, int tenantId, string token) {
            return base.Channel.GetUserById(id, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<GroupChild> GetUserByIdAsync(int id, int tenantId, string token) {
            return base.Channel.GetUserByIdAsync(id, tenantId, token);
        }
        
        public int GetGroupChildIDForUser(string samAccount, string domain, int tenantId, string token) {
            return base.Channel.GetGroupChildIDForUser(samAccount, domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetGroupChildIDForUserAsync(string samAccount, string domain, int tenantId, string token) {
            return base.Channel.GetGroupChildIDForUserAsync(samAccount, domain, tenantId, token);
        }
        
        public System.Collections.Generic.List<GroupUserBase> GetAllGroups(int tenantId, string token) {
            return base.Channel.GetAllGroups(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GroupUserBase>> GetAllGroupsAsync(int tenantId, string token) {
            return base.Channel.GetAllGroupsAsync(tenantId, token);
        }
        
        public System.Collections.Generic.List<GroupUserBase> GetAllGroupsWithoutLocal(int tenantId, string token) {
            return base.Channel.GetAllGroupsWithoutLocal(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GroupUserBase>> GetAllGroupsWithoutLocalAsync(int tenantId, string token) {
            return base.Channel.GetAllGroupsWithoutLocalAsync(tenantId, token);
        }
        
        public System.Collections.Generic.List<GroupUserBase> GetGroupsForUser(string samAccount, bool includeParents, string domain, int tenantId, string token) {
            return base.Channel.GetGroupsForUser(samAccount, includeParents, domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GroupUserBase>> GetGroupsForUserAsync(string samAccount, bool includeParents, string domain, int tenantId, string token) {
            return base.Channel.GetGroupsForUserAsync(samAccount, includeParents, domain, tenantId, token);
        }
        
        public bool EditExecutionGroupsForSecurityGroup(int securityGroupID, System.Collections.Generic.List<Runtime_Group_DTO> newAssignedGroups, int tenantId, string token) {
            return base.Channel.EditExecutionGroupsForSecurityGroup(securityGroupID, newAssignedGroups, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditExecutionGroupsForSecurityGroupAsync(int securityGroupID, System.Collections.Generic.List<Runtime_Group_DTO> newAssignedGroups, int tenantId, string token) {
            return base.Channel.EditExecutionGroupsForSecurityGroupAsync(securityGroupID, newAssignedGroups, tenantId, token);
        }
        
        public System.Collections.Generic.List<string> GetUsersInDnGroup(GroupChild child, string domain, int tenantId, string token) {
            return base.Channel.GetUsersInDnGroup(child, domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetUsersInDnGroupAsync(GroupChild child, string domain, int tenantId, string token) {
            return base.Channel.GetUsersInDnGroupAsync(child, domain, tenantId, token);
        }
        
        public System.Collections.Generic.List<GroupChild> GetUsersInAllSubGroups(GroupContainer container) {
            return base.Channel.GetUsersInAllSubGroups(container);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GroupChild>> GetUsersInAllSubGroupsAsync(GroupContainer container) {
            return base.Channel.GetUsersInAllSubGroupsAsync(container);
        }
        
        public System.Collections.Generic.List<GroupChild> CheckSecurityGroupChildren(string domain, int tenantId, string token) {
            return base.Channel.CheckSecurityGroupChildren(domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GroupChild>> CheckSecurityGroupChildrenAsync(string domain, int tenantId, string token) {
            return base.Channel.CheckSecurityGroupChildrenAsync(domain, tenantId, token);
        }
        
        public bool CheckNameAvailability(string groupName, int tenantId, string token) {
            return base.Channel.CheckNameAvailability(groupName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CheckNameAvailabilityAsync(string groupName, int tenantId, string token) {
            return base.Channel.CheckNameAvailabilityAsync(groupName, tenantId, token);
        }
        
        public bool CheckGroupUsedInWebservice(string groupName, int tenantId, string token) {
            return base.Channel.CheckGroupUsedInWebservice(groupName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CheckGroupUsedInWebserviceAsync(string groupName, int tenantId, string token) {
            return base.Channel.CheckGroupUsedInWebserviceAsync(groupName, tenantId, token);
        }
        
        public bool GroupIsInApprovalProcess(GroupContainer grp, int tenantId, string token) {
            return base.Channel.GroupIsInApprovalProcess(grp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> GroupIsInApprovalProcessAsync(GroupContainer grp, int tenantId, string token) {
            return base.Channel.GroupIsInApprovalProcessAsync(grp, tenantId, token);
        }
        
        public System.Collections.Generic.List<InstancesTable> getDurableInstances(string wfGuid, int tenantId) {
            return base.Channel.getDurableInstances(wfGuid, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<InstancesTable>> getDurableInstancesAsync(string wfGuid, int tenantId) {
            return base.Channel.getDurableInstancesAsync(wfGuid, tenantId);
        }
        
        public bool EditGroup(GroupContainer groupContainer, int tenantId, string token) {
            return base.Channel.EditGroup(groupContainer, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditGroupAsync(GroupContainer groupContainer, int tenantId, string token) {
            return base.Channel.EditGroupAsync(groupContainer, tenantId, token);
        }
        
        public bool MoveUser(GroupContainer from, GroupContainer to, GroupChild user, int tenantId, string token) {
            return base.Channel.MoveUser(from, to, user, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> MoveUserAsync(GroupContainer from, GroupContainer to, GroupChild user, int tenantId, string token) {
            return base.Channel.MoveUserAsync(from, to, user, tenantId, token);
        }
        
        public bool DeleteUserGroupMapping(int groupId, int childId, int tenantId, string token) {
            return base.Channel.DeleteUserGroupMapping(groupId, childId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteUserGroupMappingAsync(int groupId, int childId, int tenantId, string token) {
            return base.Channel.DeleteUserGroupMappingAsync(groupId, childId, tenantId, token);
        }
        
        public bool IsUserGroupBaseUsedInActiveWebService(int userGroupBaseID, int tenantId, string token) {
            return base.Channel.IsUserGroupBaseUsedInActiveWebService(userGroupBaseID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> IsUserGroupBaseUsedInActiveWebServiceAsync(int userGroupBaseID, int tenantId, string token) {
            return base.Channel.IsUserGroupBaseUsedInActiveWebServiceAsync(userGroupBaseID, tenantId, token);
        }
        
        public bool DeleteGroupFromDB(GroupContainer grp, int tenantId, string token) {
            return base.Channel.DeleteGroupFromDB(grp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteGroupFromDBAsync(GroupContainer grp, int tenantId, string token) {
            return base.Channel.DeleteGroupFromDBAsync(grp, tenantId, token);
        }
        
        public bool DeleteUserFromDB(GroupChild child, int tenantId, string token) {
            return base.Channel.DeleteUserFromDB(child, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteUserFromDBAsync(GroupChild child, int tenantId, string token) {
            return base.Channel.DeleteUserFromDBAsync(child, tenantId, token);
        }
        
        public System.Collections.Generic.List<WebserviceInstance> GetWebservices(int tenantId, string token) {
            return base.Channel.GetWebservices(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WebserviceInstance>> GetWebservicesAsync(int tenantId, string token) {
            return base.Channel.GetWebservicesAsync(tenantId, token);
        }
        
        public bool AddWebserviceWorkflow(WorkflowTimestamp workflow, int tenantId, string token) {
            return base.Channel.AddWebserviceWorkflow(workflow, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> AddWebserviceWorkflowAsync(WorkflowTimestamp workflow, int tenantId, string token) {
            return base.Channel.AddWebserviceWorkflowAsync(workflow, tenantId, token);
        }
        
        public bool CreateAppPool(string password, int tenantId) {
            return base.Channel.CreateAppPool(password, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> CreateAppPoolAsync(string password, int tenantId) {
            return base.Channel.CreateAppPoolAsync(password, tenantId);
        }
        
        public string GetWebserviceLink(string port, int tenantId, string token) {
            return base.Channel.GetWebserviceLink(port, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetWebserviceLinkAsync(string port, int tenantId, string token) {
            return base.Channel.GetWebserviceLinkAsync(port, tenantId, token);
        }
        
        public bool DeleteWebServiceWorkflow(WebserviceInstance webservice, int tenantId, string token) {
            return base.Channel.DeleteWebServiceWorkflow(webservice, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteWebServiceWorkflowAsync(WebserviceInstance webservice, int tenantId, string token) {
            return base.Channel.DeleteWebServiceWorkflowAsync(webservice, tenantId, token);
        }
        
        public bool UpdateWebServiceWorkflow(WebserviceInstance webservice, int tenantId, string token) {
            return base.Channel.UpdateWebServiceWorkflow(webservice, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateWebServiceWorkflowAsync(WebserviceInstance webservice, int tenantId, string token) {
            return base.Channel.UpdateWebServiceWorkflowAsync(webservice, tenantId, token);
        }
        
        public bool SaveWebserviceSecurity(WebserviceInstance instance, int tenantId, string token) {
            return base.Channel.SaveWebserviceSecurity(instance, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SaveWebserviceSecurityAsync(WebserviceInstance instance, int tenantId, string token) {
            return base.Channel.SaveWebserviceSecurityAsync(instance, tenantId, token);
        }
        
        public bool sendMail(string address, string subject, string content, int tenantId, string token) {
            return base.Channel.sendMail(address, subject, content, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> sendMailAsync(string address, string subject, string content, int tenantId, string token) {
            return base.Channel.sendMailAsync(address, subject, content, tenantId, token);
        }
        
        public GroupChild GetAccountForAddress(string email, string domain, int tenantId, string token) {
            return base.Channel.GetAccountForAddress(email, domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<GroupChild> GetAccountForAddressAsync(string email, string domain, int tenantId, string token) {
            return base.Channel.GetAccountForAddressAsync(email, domain, tenantId, token);
        }
        
        public string GetAdditionalAccountInfo(string propertyName, string sAmAccount, string domain, int tenantId, string token) {
            return base.Channel.GetAdditionalAccountInfo(propertyName, sAmAccount, domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetAdditionalAccountInfoAsync(string propertyName, string sAmAccount, string domain, int tenantId, string token) {
            return base.Channel.GetAdditionalAccountInfoAsync(propertyName, sAmAccount, domain, tenantId, token);
        }
        
        public string GetAdditionalGroupInformation(string propertyName, string sAmAccount, string domain, int tenantId, string token) {
            return base.Channel.GetAdditionalGroupInformation(propertyName, sAmAccount, domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetAdditionalGroupInformationAsync(string propertyName, string sAmAccount, string domain, int tenantId, string token) {
            return base.Channel.GetAdditionalGroupInformationAsync(propertyName, sAmAccount, domain, tenantId, token);
        }
        
        public string GetEmailForAccount(string samAccount, string domain, int tenantId, string token) {
            return base.Channel.GetEmailForAccount(samAccount, domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetEmailForAccountAsync(string samAccount, string domain, int tenantId, string token) {
            return base.Channel.GetEmailForAccountAsync(samAccount, domain, tenantId, token);
        }
        
        public void EncryptConnString() {
            base.Channel.EncryptConnString();
        }
        
        public System.Threading.Tasks.Task EncryptConnStringAsync() {
            return base.Channel.EncryptConnStringAsync();
        }
        
        public void DecryptConnString() {
            base.Channel.DecryptConnString();
        }
        
        public System.Threading.Tasks.Task DecryptConnStringAsync() {
            return base.Channel.DecryptConnStringAsync();
        }
        
        public void ToggleExclusiveMode(bool isOn, int ID_Timestamp, int tenantId, string token) {
            base.Channel.ToggleExclusiveMode(isOn, ID_Timestamp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task ToggleExclusiveModeAsync(bool isOn, int ID_Timestamp, int tenantId, string token) {
            return base.Channel.ToggleExclusiveModeAsync(isOn, ID_Timestamp, tenantId, token);
        }
        
        public string GetWFNameForId(int id, int tenantId, string token) {
            return base.Channel.GetWFNameForId(id, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetWFNameForIdAsync(int id, int tenantId, string token) {
            return base.Channel.GetWFNameForIdAsync(id, tenantId, token);
        }
        
        public WorkflowDisplayName GetWorkflowDisplayName(int displayNameId, int tenantId, string token) {
            return base.Channel.GetWorkflowDisplayName(displayNameId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<WorkflowDisplayName> GetWorkflowDisplayNameAsync(int displayNameId, int tenantId, string token) {
            return base.Channel.GetWorkflowDisplayNameAsync(displayNameId, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowCategory> GetWorkflows(int tenantId, string token) {
            return base.Channel.GetWorkflows(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowCategory>> GetWorkflowsAsync(int tenantId, string token) {
            return base.Channel.GetWorkflowsAsync(tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet> GetWorkflowSnippets(int tenantId, string token) {
            return base.Channel.GetWorkflowSnippets(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet>> GetWorkflowSnippetsAsync(int tenantId, string token) {
            return base.Channel.GetWorkflowSnippetsAsync(tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet> GetMatchingWorkflowSnippets(System.Collections.Generic.List<string> matchingNames, int tenantId, string token) {
            return base.Channel.GetMatchingWorkflowSnippets(matchingNames, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet>> GetMatchingWorkflowSnippetsAsync(System.Collections.Generic.List<string> matchingNames, int tenantId, string token) {
            return base.Channel.GetMatchingWorkflowSnippetsAsync(matchingNames, tenantId, token);
        }
        
        public System.Collections.Generic.List<CVariable> CheckMatchingGlobalVariables(System.Collections.Generic.List<string> matchingNames, int tenantId, string token) {
            return base.Channel.CheckMatchingGlobalVariables(matchingNames, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> CheckMatchingGlobalVariablesAsync(System.Collections.Generic.List<string> matchingNames, int tenantId, string token) {
            return base.Channel.CheckMatchingGlobalVariablesAsync(matchingNames, tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet> GetSnippetsForWorkflow(int wfId, int tenantId, string token) {
            return base.Channel.GetSnippetsForWorkflow(wfId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet>> GetSnippetsForWorkflowAsync(int wfId, int tenantId, string token) {
            return base.Channel.GetSnippetsForWorkflowAsync(wfId, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowTimestamp> GetWorkflowsForSnippet(int snippetID, int tenantId, string token) {
            return base.Channel.GetWorkflowsForSnippet(snippetID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetWorkflowsForSnippetAsync(int snippetID, int tenantId, string token) {
            return base.Channel.GetWorkflowsForSnippetAsync(snippetID, tenantId, token);
        }
        
        public void ToggleIsScheduleDisabled(bool isOn, int ID_Timestamp, int tenantId, string token) {
            base.Channel.ToggleIsScheduleDisabled(isOn, ID_Timestamp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task ToggleIsScheduleDisabledAsync(bool isOn, int ID_Timestamp, int tenantId, string token) {
            return base.Channel.ToggleIsScheduleDisabledAsync(isOn, ID_Timestamp, tenantId, token);
        }
        
        public bool SetToogleTestMode(int timestampID, string source, bool status, int tenantId, string token) {
            return base.Channel.SetToogleTestMode(timestampID, source, status, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SetToogleTestModeAsync(int timestampID, string source, bool status, int tenantId, string token) {
            return base.Channel.SetToogleTestModeAsync(timestampID, source, status, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowCategory> GetWorkflowsForUser(int userID, string username, string domain, int tenantId, string token) {
            return base.Channel.GetWorkflowsForUser(userID, username, domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowCategory>> GetWorkflowsForUserAsync(int userID, string username, string domain, int tenantId, string token) {
            return base.Channel.GetWorkflowsForUserAsync(userID, username, domain, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowCategory> GetCategoriesForUser(int userID, string username, string domain, bool isAdmin, int tenantId, string token) {
            return base.Channel.GetCategoriesForUser(userID, username, domain, isAdmin, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowCategory>> GetCategoriesForUserAsync(int userID, string username, string domain, bool isAdmin, int tenantId, string token) {
            return base.Channel.GetCategoriesForUserAsync(userID, username, domain, isAdmin, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowCategory> GetCategoriesForUserStaging(int userID, string username, string domain, bool isAdmin, int tenantId, string token) {
            return base.Channel.GetCategoriesForUserStaging(userID, username, domain, isAdmin, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowCategory>> GetCategoriesForUserStagingAsync(int userID, string username, string domain, bool isAdmin, int tenantId, string token) {
            return base.Channel.GetCategoriesForUserStagingAsync(userID, username, domain, isAdmin, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowCategory> GetCacheForUser(int userID, int tenantId) {
            return base.Channel.GetCacheForUser(userID, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowCategory>> GetCacheForUserAsync(int userID, int tenantId) {
            return base.Channel.GetCacheForUserAsync(userID, tenantId);
        }
        
        public bool CreateCacheForUsers(int tenantId, string tokenval) {
            return base.Channel.CreateCacheForUsers(tenantId, tokenval);
        }
        
        public System.Threading.Tasks.Task<bool> CreateCacheForUsersAsync(int tenantId, string tokenval) {
            return base.Channel.CreateCacheForUsersAsync(tenantId, tokenval);
        }
        
        public bool IsUserSuperAdmin(string sAMAccount, string domain, GroupContainer grp, int tenantId, string token) {
            return base.Channel.IsUserSuperAdmin(sAMAccount, domain, grp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> IsUserSuperAdminAsync(string sAMAccount, string domain, GroupContainer grp, int tenantId, string token) {
            return base.Channel.IsUserSuperAdminAsync(sAMAccount, domain, grp, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowTimestamp> GetAllTimestampsForCategCore(int categID, int userID, string username, string domain, int tenantId, string token, bool isAdmin) {
            return base.Channel.GetAllTimestampsForCategCore(categID, userID, username, domain, tenantId, token, isAdmin);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetAllTimestampsForCategCoreAsync(int categID, int userID, string username, string domain, int tenantId, string token, bool isAdmin) {
            return base.Channel.GetAllTimestampsForCategCoreAsync(categID, userID, username, domain, tenantId, token, isAdmin);
        }
        
        public System.Collections.Generic.List<WorkflowTimestamp> GetTimestampsForCateg(int categID, int userID, string username, string domain, int tenantId, string token) {
            return base.Channel.GetTimestampsForCateg(categID, userID, username, domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetTimestampsForCategAsync(int categID, int userID, string username, string domain, int tenantId, string token) {
            return base.Channel.GetTimestampsForCategAsync(categID, userID, username, domain, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowTimestamp> GetTimestampsForCategCore(int categID, int userID, string username, string domain, int tenantId, string token, bool isAdmin) {
            return base.Channel.GetTimestampsForCategCore(categID, userID, username, domain, tenantId, token, isAdmin);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetTimestampsForCategCoreAsync(int categID, int userID, string username, string domain, int tenantId, string token, bool isAdmin) {
            return base.Channel.GetTimestampsForCategCoreAsync(categID, userID, username, domain, tenantId, token, isAdmin);
        }
        
        public System.Collections.Generic.List<int> HasRightsOnTimestamp(System.Collections.Generic.List<int> timestampIds, int categID, int userID, string username, string domain, int tenantId, string token, bool isAdmin) {
            return base.Channel.HasRightsOnTimestamp(timestampIds, categID, userID, username, domain, tenantId, token, isAdmin);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<int>> HasRightsOnTimestampAsync(System.Collections.Generic.List<int> timestampIds, int categID, int userID, string username, string domain, int tenantId, string token, bool isAdmin) {
            return base.Channel.HasRightsOnTimestampAsync(timestampIds, categID, userID, username, domain, tenantId, token, isAdmin);
        }
        
        public System.Collections.Generic.List<WorkflowTimestamp> GetWorkflowsTimestamps(int tenantId, string token, bool loadSource) {
            return base.Channel.GetWorkflowsTimestamps(tenantId, token, loadSource);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetWorkflowsTimestampsAsync(int tenantId, string token, bool loadSource) {
            return base.Channel.GetWorkflowsTimestampsAsync(tenantId, token, loadSource);
        }
        
        public System.Collections.Generic.List<WorkflowTimestamp> GetActiveWorkflowsTimestamps(int tenantId, string token, bool loadSource) {
            return base.Channel.GetActiveWorkflowsTimestamps(tenantId, token, loadSource);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetActiveWorkflowsTimestampsAsync(int tenantId, string token, bool loadSource) {
            return base.Channel.GetActiveWorkflowsTimestampsAsync(tenantId, token, loadSource);
        }
        
        public System.Collections.Generic.List<WorkflowTimestamp> GetWorkflowsTimestampsFiltered(string categoryName, string displayName, bool loadSource, int tenantId, string token) {
            return base.Channel.GetWorkflowsTimestampsFiltered(categoryName, displayName, loadSource, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetWorkflowsTimestampsFilteredAsync(string categoryName, string displayName, bool loadSource, int tenantId, string token) {
            return base.Channel.GetWorkflowsTimestampsFilteredAsync(categoryName, displayName, loadSource, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowDisplayName> GetDisplayNamesForCategName(string categoryName, int tenantId, string token) {
            return base.Channel.GetDisplayNamesForCategName(categoryName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowDisplayName>> GetDisplayNamesForCategNameAsync(string categoryName, int tenantId, string token) {
            return base.Channel.GetDisplayNamesForCategNameAsync(categoryName, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowVersion> GetVersionsForDisp(string categoryName, string displayName, int tenantId, string token) {
            return base.Channel.GetVersionsForDisp(categoryName, displayName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowVersion>> GetVersionsForDispAsync(string categoryName, string displayName, int tenantId, string token) {
            return base.Channel.GetVersionsForDispAsync(categoryName, displayName, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowTimestamp> GetWorkflowsTimestampsByDisplayNameID(int displayNameId, bool isDefault, int tenantId, string token) {
            return base.Channel.GetWorkflowsTimestampsByDisplayNameID(displayNameId, isDefault, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetWorkflowsTimestampsByDisplayNameIDAsync(int displayNameId, bool isDefault, int tenantId, string token) {
            return base.Channel.GetWorkflowsTimestampsByDisplayNameIDAsync(displayNameId, isDefault, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowTimestamp> GetWorkflowsTimestampsApproval(int tenantId, string token, bool loadSource) {
            return base.Channel.GetWorkflowsTimestampsApproval(tenantId, token, loadSource);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetWorkflowsTimestampsApprovalAsync(int tenantId, string token, bool loadSource) {
            return base.Channel.GetWorkflowsTimestampsApprovalAsync(tenantId, token, loadSource);
        }
        
        public WorkflowTimestamp GetWorkflowTimestamp(int timestamp_ID, int tenantId, string token) {
            return base.Channel.GetWorkflowTimestamp(timestamp_ID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<WorkflowTimestamp> GetWorkflowTimestampAsync(int timestamp_ID, int tenantId, string token) {
            return base.Channel.GetWorkflowTimestampAsync(timestamp_ID, tenantId, token);
        }
        
        public System.Collections.Generic.List<WorkflowTimestamp> GetNotCleanedWfTimestamps(int tenantId, string token, bool loadSource) {
            return base.Channel.GetNotCleanedWfTimestamps(tenantId, token, loadSource);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetNotCleanedWfTimestampsAsync(int tenantId, string token, bool loadSource) {
            return base.Channel.GetNotCleanedWfTimestampsAsync(tenantId, token, loadSource);
        }
        
        public int CreateWorkflowCategory(WorkflowCategory newCategory, int tenantId, string token) {
            return base.Channel.CreateWorkflowCategory(newCategory, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> CreateWorkflowCategoryAsync(WorkflowCategory newCategory, int tenantId, string token) {
            return base.Channel.CreateWorkflowCategoryAsync(newCategory, tenantId, token);
        }
        
        public int CreateWorkflowDisplayName(WorkflowDisplayName newDisplayName, string username, int tenantId, string token) {
            return base.Channel.CreateWorkflowDisplayName(newDisplayName, username, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> CreateWorkflowDisplayNameAsync(WorkflowDisplayName newDisplayName, string username, int tenantId, string token) {
            return base.Channel.CreateWorkflowDisplayNameAsync(newDisplayName, username, tenantId, token);
        }
        
        public int CreateWorkflowVersion(WorkflowVersion newVersion, int tenantId, string token) {
            return base.Channel.CreateWorkflowVersion(newVersion, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> CreateWorkflowVersionAsync(WorkflowVersion newVersion, int tenantId, string token) {
            return base.Channel.CreateWorkflowVersionAsync(newVersion, tenantId, token);
        }
        
        public System.Collections.Generic.List<int> GetGVsWFAssigned(string gvName, int tenantId, string token) {
            return base.Channel.GetGVsWFAssigned(gvName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<int>> GetGVsWFAssignedAsync(string gvName, int tenantId, string token) {
            return base.Channel.GetGVsWFAssignedAsync(gvName, tenantId, token);
        }
        
        public bool ReplaceGVLastProfileForWorkflow(int timestampId, string gvName, string newGVName, int tenantId, string token) {
            return base.Channel.ReplaceGVLastProfileForWorkflow(timestampId, gvName, newGVName, tenantId, token);
        }
    }
}
