// The data contracts this reference shares with the Administration reference are built once, there.
using RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.ExecutionController {
    
    
    /// <summary>
    /// The client used to call the service ExecutionController
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class ExecutionControllerClient : 
            System.ServiceModel.ClientBase<IExecutionController>, IExecutionController {
        
        /// <summary>
        /// The default constructor
        /// </summary>
        public ExecutionControllerClient() {
        }
        
        /// <summary>
        /// Constructor that takes an endpoint from the config file as a parameter
        /// </summary>
        /// <param name="endpointConfigurationName"></param>
        public ExecutionControllerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Constructor that takes the configuration name and the remote address as 
        /// parameters
        /// </summary>
        /// <param name="endpointConfigurationName"></param>
        /// <param name="remoteAddress"></param>
        public ExecutionControllerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Constructor that takes an endpoint as a parameter
        /// </summary>
        /// <param name="endpointConfigurationName"></param>
        /// <param name="remoteAddress"></param>
        public ExecutionControllerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Constructor that takes the channel binding and the remote address as parameters
        /// </summary>
        /// <param name="binding"></param>
        /// <param name="remoteAddress"></param>
        public ExecutionControllerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Calls the GetGroupChildIDForUser operation of the ExecutionController service
        /// </summary>
        /// <param name="samAccount">The parameter samAccount</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetGroupChildIDForUser operation</returns>
        public int GetGroupChildIDForUser(string samAccount, string domain, int tenantId) {
            return base.Channel.GetGroupChildIDForUser(samAccount, domain, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetGroupChildIDForUser operation of the ExecutionController service
        /// </summary>
        /// <param name="samAccount">The parameter samAccount</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<int> GetGroupChildIDForUserAsync(string samAccount, string domain, int tenantId) {
            return base.Channel.GetGroupChildIDForUserAsync(samAccount, domain, tenantId);
        }
        
        /// <summary>
        /// Calls the GetAccountForAddress operation of the ExecutionController service
        /// </summary>
        /// <param name="email">The parameter email</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetAccountForAddress operation</returns>
        public GroupChild GetAccountForAddress(string email, string domain, int tenantId) {
            return base.Channel.GetAccountForAddress(email, domain, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetAccountForAddress operation of the ExecutionController service
        /// </summary>
        /// <param name="email">The parameter email</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<GroupChild> GetAccountForAddressAsync(string email, string domain, int tenantId) {
            return base.Channel.GetAccountForAddressAsync(email, domain, tenantId);
        }
        
        /// <summary>
        /// Calls the GetAgentsForGroup operation of the ExecutionController service
        /// </summary>
        /// <param name="groupid">The parameter groupid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetAgentsForGroup operation</returns>
        public System.Collections.Generic.Dictionary<string, int> GetAgentsForGroup(int groupid, int tenantId) {
            return base.Channel.GetAgentsForGroup(groupid, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetAgentsForGroup operation of the ExecutionController service
        /// </summary>
        /// <param name="groupid">The parameter groupid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetAgentsForGroupAsync(int groupid, int tenantId) {
            return base.Channel.GetAgentsForGroupAsync(groupid, tenantId);
        }
        
        /// <summary>
        /// Calls the SetPlatformGuid operation of the ExecutionController service
        /// </summary>
        /// <param name="guid">The parameter guid</param>
        /// <returns>The result of the SetPlatformGuid operation</returns>
        public bool SetPlatformGuid(string guid) {
            return base.Channel.SetPlatformGuid(guid);
        }
        
        /// <summary>
        /// Asynchronously calls the SetPlatformGuid operation of the ExecutionController service
        /// </summary>
        /// <param name="guid">The parameter guid</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> SetPlatformGuidAsync(string guid) {
            return base.Channel.SetPlatformGuidAsync(guid);
        }
        
        /// <summary>
        /// Calls the GetPlatformGuid operation of the ExecutionController service
        /// </summary>
        /// <returns>The result of the GetPlatformGuid operation</returns>
        public string GetPlatformGuid() {
            return base.Channel.GetPlatformGuid();
        }
        
        /// <summary>
        /// Asynchronously calls the GetPlatformGuid operation of the ExecutionController service
        /// </summary>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<string> GetPlatformGuidAsync() {
            return base.Channel.GetPlatformGuidAsync();
        }
        
        /// <summary>
        /// Calls the SetConnectionString operation of the ExecutionController service
        /// </summary>
        /// <param name="ConnectionString">The parameter ConnectionString</param>
        /// <returns>The result of the SetConnectionString operation</returns>
        public bool SetConnectionString(string ConnectionString) {
            return base.Channel.SetConnectionString(ConnectionString);
        }
        
        /// <summary>
        /// Asynchronously calls the SetConnectionString operation of the ExecutionController service
        /// </summary>
        /// <param name="ConnectionString">The parameter ConnectionString</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> SetConnectionStringAsync(string ConnectionString) {
            return base.Channel.SetConnectionStringAsync(ConnectionString);
        }
        
        /// <summary>
        /// Calls the GetConnectionString operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetConnectionString operation</returns>
        public string GetConnectionString(int tenantId) {
            return base.Channel.GetConnectionString(tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetConnectionString operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<string> GetConnectionStringAsync(int tenantId) {
            return base.Channel.GetConnectionStringAsync(tenantId);
        }
        
        /// <summary>
        /// Calls the SetMasterConnectionString operation of the ExecutionController service
        /// </summary>
        /// <param name="ConnectionString">The parameter ConnectionString</param>
        /// <returns>The result of the SetMasterConnectionString operation</returns>
        public bool SetMasterConnectionString(string ConnectionString) {
            return base.Channel.SetMasterConnectionString(ConnectionString);
        }
        
        /// <summary>
        /// Asynchronously calls the SetMasterConnectionString operation of the ExecutionController service
        /// </summary>
        /// <param name="ConnectionString">The parameter ConnectionString</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> SetMasterConnectionStringAsync(string ConnectionString) {
            return base.Channel.SetMasterConnectionStringAsync(ConnectionString);
        }
        
        /// <summary>
        /// Calls the GetMasterConnectionString operation of the ExecutionController service
        /// </summary>
        /// <returns>The result of the GetMasterConnectionString operation</returns>
        public string GetMasterConnectionString() {
            return base.Channel.GetMasterConnectionString();
        }
        
        /// <summary>
        /// Asynchronously calls the GetMasterConnectionString operation of the ExecutionController service
        /// </summary>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<string> GetMasterConnectionStringAsync() {
            return base.Channel.GetMasterConnectionStringAsync();
        }
        
        /// <summary>
        /// Calls the GetPlatormStatus operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetPlatormStatus operation</returns>
        public RALVIDOR.Classes.Products.ComponentBase GetPlatormStatus(int tenantId) {
            return base.Channel.GetPlatormStatus(tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetPlatormStatus operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<RALVIDOR.Classes.Products.ComponentBase> GetPlatormStatusAsync(int tenantId) {
            return base.Channel.GetPlatormStatusAsync(tenantId);
        }
        
        /// <summary>
        /// Calls the DeleteApprovalLogById operation of the ExecutionController service
        /// </summary>
        /// <param name="apId">The parameter apId</param>
        /// <param name="type">The parameter type</param>
        /// <param name="tenantId">The parameter tenantId</param>
        public void DeleteApprovalLogById(int apId, int type, int tenantId) {
            base.Channel.DeleteApprovalLogById(apId, type, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the DeleteApprovalLogById operation of the ExecutionController service
        /// </summary>
        /// <param name="apId">The parameter apId</param>
        /// <param name="type">The parameter type</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task DeleteApprovalLogByIdAsync(int apId, int type, int tenantId) {
            return base.Channel.DeleteApprovalLogByIdAsync(apId, type, tenantId);
        }
        
        /// <summary>
        /// Calls the GetUsersForApprovalActivity operation of the ExecutionController service
        /// </summary>
        /// <param name="apId">The parameter apId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetUsersForApprovalActivity operation</returns>
        public System.Collections.Generic.List<GroupChild> GetUsersForApprovalActivity(int apId, int tenantId) {
            return base.Channel.GetUsersForApprovalActivity(apId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetUsersForApprovalActivity operation of the ExecutionController service
        /// </summary>
        /// <param name="apId">The parameter apId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GroupChild>> GetUsersForApprovalActivityAsync(int apId, int tenantId) {
            return base.Channel.GetUsersForApprovalActivityAsync(apId, tenantId);
        }
        
        /// <summary>
        /// Calls the GetAllScriptsForTimestamp operation of the ExecutionController service
        /// </summary>
        /// <param name="timestampID">The parameter timestampID</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetAllScriptsForTimestamp operation</returns>
        public System.Collections.Generic.List<CScript> GetAllScriptsForTimestamp(int timestampID, int tenantId) {
            return base.Channel.GetAllScriptsForTimestamp(timestampID, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetAllScriptsForTimestamp operation of the ExecutionController service
        /// </summary>
        /// <param name="timestampID">The parameter timestampID</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CScript>> GetAllScriptsForTimestampAsync(int timestampID, int tenantId) {
            return base.Channel.GetAllScriptsForTimestampAsync(timestampID, tenantId);
        }
        
        /// <summary>
        /// Calls the GetAllGlobalVariablesForUser operation of the ExecutionController service
        /// </summary>
        /// <param name="samAccount">The parameter samAccount</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetAllGlobalVariablesForUser operation</returns>
        public System.Collections.Generic.List<CVariable> GetAllGlobalVariablesForUser(string samAccount, string domain, int tenantId) {
            return base.Channel.GetAllGlobalVariablesForUser(samAccount, domain, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetAllGlobalVariablesForUser operation of the ExecutionController service
        /// </summary>
        /// <param name="samAccount">The parameter samAccount</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> GetAllGlobalVariablesForUserAsync(string samAccount, string domain, int tenantId) {
            return base.Channel.GetAllGlobalVariablesForUserAsync(samAccount, domain, tenantId);
        }
        
        /// <summary>
        /// Calls the GetGlobalVariablesForUserPerFolder operation of the ExecutionController service
        /// </summary>
        /// <param name="folderName">The parameter folderName</param>
        /// <param name="samAccount">The parameter samAccount</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetGlobalVariablesForUserPerFolder operation</returns>
        public System.Collections.Generic.List<CVariable> GetGlobalVariablesForUserPerFolder(string folderName, string samAccount, string domain, int tenantId) {
            return base.Channel.GetGlobalVariablesForUserPerFolder(folderName, samAccount, domain, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetGlobalVariablesForUserPerFolder operation of the ExecutionController service
        /// </summary>
        /// <param name="folderName">The parameter folderName</param>
        /// <param name="samAccount">The parameter samAccount</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> GetGlobalVariablesForUserPerFolderAsync(string folderName, string samAccount, string domain, int tenantId) {
            return base.Channel.GetGlobalVariablesForUserPerFolderAsync(folderName, samAccount, domain, tenantId);
        }
        
        /// <summary>
        /// Calls the GetGVFoldersForUser operation of the ExecutionController service
        /// </summary>
        /// <param name="samAccount">The parameter samAccount</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetGVFoldersForUser operation</returns>
        public System.Collections.Generic.List<CFolder> GetGVFoldersForUser(string samAccount, string domain, int tenantId) {
            return base.Channel.GetGVFoldersForUser(samAccount, domain, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetGVFoldersForUser operation of the ExecutionController service
        /// </summary>
        /// <param name="samAccount">The parameter samAccount</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CFolder>> GetGVFoldersForUserAsync(string samAccount, string domain, int tenantId) {
            return base.Channel.GetGVFoldersForUserAsync(samAccount, domain, tenantId);
        }
        
        /// <summary>
        /// Calls the GetGlobalVariablesForUserByNames operation of the ExecutionController service
        /// </summary>
        /// <param name="gvNames">The parameter gvNames</param>
        /// <param name="samAccount">The parameter samAccount</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetGlobalVariablesForUserByNames operation</returns>
        public System.Collections.Generic.List<CVariable> GetGlobalVariablesForUserByNames(System.Collections.Generic.List<string> gvNames, string samAccount, string domain, int tenantId) {
            return base.Channel.GetGlobalVariablesForUserByNames(gvNames, samAccount, domain, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetGlobalVariablesForUserByNames operation of the ExecutionController service
        /// </summary>
        /// <param name="gvNames">The parameter gvNames</param>
        /// <param name="samAccount">The parameter samAccount</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> GetGlobalVariablesForUserByNamesAsync(System.Collections.Generic.List<string> gvNames, string samAccount, string domain, int tenantId) {
            return base.Channel.GetGlobalVariablesForUserByNamesAsync(gvNames, samAccount, domain, tenantId);
        }
        
        /// <summary>
        /// Calls the GetGroupsForUser operation of the ExecutionController service
        /// </summary>
        /// <param name="samAccount">The parameter samAccount</param>
        /// <param name="showParents">The parameter showParents</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <param name="token">The parameter token</param>
        /// <returns>The result of the GetGroupsForUser operation</returns>
        public System.Collections.Generic.List<GroupUserBase> GetGroupsForUser(string samAccount, bool showParents, string domain, int tenantId, string token) {
            return base.Channel.GetGroupsForUser(samAccount, showParents, domain, tenantId, token);
        }
        
        /// <summary>
        /// Asynchronously calls the GetGroupsForUser operation of the ExecutionController service
        /// </summary>
        /// <param name="samAccount">The parameter samAccount</param>
        /// <param name="showParents">The parameter showParents</param>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <param name="token">The parameter token</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GroupUserBase>> GetGroupsForUserAsync(string samAccount, bool showParents, string domain, int tenantId, string token) {
            return base.Channel.GetGroupsForUserAsync(samAccount, showParents, domain, tenantId, token);
        }
        
        /// <summary>
        /// Calls the RunAutoStartWorkflows operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the RunAutoStartWorkflows operation</returns>
        public bool RunAutoStartWorkflows(int tenantId) {
            return base.Channel.RunAutoStartWorkflows(tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the RunAutoStartWorkflows operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> RunAutoStartWorkflowsAsync(int tenantId) {
            return base.Channel.RunAutoStartWorkflowsAsync(tenantId);
        }
        
        /// <summary>
        /// Calls the VoteUser operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="voted">The parameter voted</param>
        /// <param name="id_approval_details">The parameter id_approval_details</param>
        /// <param name="denyComment">The parameter denyComment</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the VoteUser operation</returns>
        public bool VoteUser(int id_group_child, VoteType voted, int id_approval_details, string denyComment, int tenantId) {
            return base.Channel.VoteUser(id_group_child, voted, id_approval_details, denyComment, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the VoteUser operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="voted">The parameter voted</param>
        /// <param name="id_approval_details">The parameter id_approval_details</param>
        /// <param name="denyComment">The parameter denyComment</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> VoteUserAsync(int id_group_child, VoteType voted, int id_approval_details, string denyComment, int tenantId) {
            return base.Channel.VoteUserAsync(id_group_child, voted, id_approval_details, denyComment, tenantId);
        }
        
        /// <summary>
        /// Calls the VoteUserForApprovalFromActivity operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="voted">The parameter voted</param>
        /// <param name="id_approval_details">The parameter id_approval_details</param>
        /// <param name="denyComment">The parameter denyComment</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the VoteUserForApprovalFromActivity operation</returns>
        public bool VoteUserForApprovalFromActivity(int id_group_child, VoteType voted, int id_approval_details, string denyComment, int tenantId) {
            return base.Channel.VoteUserForApprovalFromActivity(id_group_child, voted, id_approval_details, denyComment, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the VoteUserForApprovalFromActivity operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="voted">The parameter voted</param>
        /// <param name="id_approval_details">The parameter id_approval_details</param>
        /// <param name="denyComment">The parameter denyComment</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> VoteUserForApprovalFromActivityAsync(int id_group_child, VoteType voted, int id_approval_details, string denyComment, int tenantId) {
            return base.Channel.VoteUserForApprovalFromActivityAsync(id_group_child, voted, id_approval_details, denyComment, tenantId);
        }
        
        /// <summary>
        /// Calls the VoteApprovalWithValuesForIdleWorkflow operation of the ExecutionController service
        /// </summary>
        /// <param name="idApprovalDetails">The parameter idApprovalDetails</param>
        /// <param name="userId">The parameter userId</param>
        /// <param name="vote">The parameter vote</param>
        /// <param name="comment">The parameter comment</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <param name="value">The parameter value</param>
        /// <returns>The result of the VoteApprovalWithValuesForIdleWorkflow operation</returns>
        public bool VoteApprovalWithValuesForIdleWorkflow(int idApprovalDetails, int userId, bool vote, string comment, int tenantId, object value) {
            return base.Channel.VoteApprovalWithValuesForIdleWorkflow(idApprovalDetails, userId, vote, comment, tenantId, value);
        }
        
        /// <summary>
        /// Asynchronously calls the VoteApprovalWithValuesForIdleWorkflow operation of the ExecutionController service
        /// </summary>
        /// <param name="idApprovalDetails">The parameter idApprovalDetails</param>
        /// <param name="userId">The parameter userId</param>
        /// <param name="vote">The parameter vote</param>
        /// <param name="comment">The parameter comment</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <param name="value">The parameter value</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> VoteApprovalWithValuesForIdleWorkflowAsync(int idApprovalDetails, int userId, bool vote, string comment, int tenantId, object value) {
            return base.Channel.VoteApprovalWithValuesForIdleWorkflowAsync(idApprovalDetails, userId, vote, comment, tenantId, value);
        }
        
        /// <summary>
        /// Calls the CanVote operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="id_approval_details">The parameter id_approval_details</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the CanVote operation</returns>
        public bool CanVote(int id_group_child, int id_approval_details, int tenantId) {
            return base.Channel.CanVote(id_group_child, id_approval_details, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the CanVote operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="id_approval_details">The parameter id_approval_details</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> CanVoteAsync(int id_group_child, int id_approval_details, int tenantId) {
            return base.Channel.CanVoteAsync(id_group_child, id_approval_details, tenantId);
        }
        
        /// <summary>
        /// Calls the CanVoteForApprovalActivity operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="id_approval_details">The parameter id_approval_details</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the CanVoteForApprovalActivity operation</returns>
        public bool CanVoteForApprovalActivity(int id_group_child, int id_approval_details, int tenantId) {
            return base.Channel.CanVoteForApprovalActivity(id_group_child, id_approval_details, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the CanVoteForApprovalActivity operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="id_approval_details">The parameter id_approval_details</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> CanVoteForApprovalActivityAsync(int id_group_child, int id_approval_details, int tenantId) {
            return base.Channel.CanVoteForApprovalActivityAsync(id_group_child, id_approval_details, tenantId);
        }
        
        /// <summary>
        /// Calls the CheckApprovedWorkflows operation of the ExecutionController service
        /// </summary>
        /// <param name="id_approval_details">The parameter id_approval_details</param>
        /// <param name="tenantId">The parameter tenantId</param>
        public void CheckApprovedWorkflows(int id_approval_details, int tenantId) {
            base.Channel.CheckApprovedWorkflows(id_approval_details, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the CheckApprovedWorkflows operation of the ExecutionController service
        /// </summary>
        /// <param name="id_approval_details">The parameter id_approval_details</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task CheckApprovedWorkflowsAsync(int id_approval_details, int tenantId) {
            return base.Channel.CheckApprovedWorkflowsAsync(id_approval_details, tenantId);
        }
        
        /// <summary>
        /// Calls the CheckActivityApprovedWorkflows operation of the ExecutionController service
        /// </summary>
        /// <param name="id_approval_details">The parameter id_approval_details</param>
        /// <param name="tenantId">The parameter tenantId</param>
        public void CheckActivityApprovedWorkflows(int id_approval_details, int tenantId) {
            base.Channel.CheckActivityApprovedWorkflows(id_approval_details, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the CheckActivityApprovedWorkflows operation of the ExecutionController service
        /// </summary>
        /// <param name="id_approval_details">The parameter id_approval_details</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task CheckActivityApprovedWorkflowsAsync(int id_approval_details, int tenantId) {
            return base.Channel.CheckActivityApprovedWorkflowsAsync(id_approval_details, tenantId);
        }
        
        /// <summary>
        /// Calls the GetEndpointForGroup operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group">The parameter id_group</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetEndpointForGroup operation</returns>
        public Runtime_Binding_DTO GetEndpointForGroup(int id_group, int tenantId) {
            return base.Channel.GetEndpointForGroup(id_group, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetEndpointForGroup operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group">The parameter id_group</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<Runtime_Binding_DTO> GetEndpointForGroupAsync(int id_group, int tenantId) {
            return base.Channel.GetEndpointForGroupAsync(id_group, tenantId);
        }
        
        /// <summary>
        /// Calls the GetTimestampsApprovalFromActivity operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetTimestampsApprovalFromActivity operation</returns>
        public System.Collections.Generic.Dictionary<bool, System.Collections.Generic.List<Activity_Approval_Detail_DTO>> GetTimestampsApprovalFromActivity(int id_group_child, int tenantId) {
            return base.Channel.GetTimestampsApprovalFromActivity(id_group_child, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetTimestampsApprovalFromActivity operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<bool, System.Collections.Generic.List<Activity_Approval_Detail_DTO>>> GetTimestampsApprovalFromActivityAsync(int id_group_child, int tenantId) {
            return base.Channel.GetTimestampsApprovalFromActivityAsync(id_group_child, tenantId);
        }
        
        /// <summary>
        /// Calls the GetTimestampsApprovalWithValues operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetTimestampsApprovalWithValues operation</returns>
        public System.Collections.Generic.Dictionary<bool, System.Collections.Generic.List<System.Tuple<Activity_Approval_Detail_DTO, ParametersObject>>> GetTimestampsApprovalWithValues(int id_group_child, int tenantId) {
            return base.Channel.GetTimestampsApprovalWithValues(id_group_child, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetTimestampsApprovalWithValues operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<bool, System.Collections.Generic.List<System.Tuple<Activity_Approval_Detail_DTO, ParametersObject>>>> GetTimestampsApprovalWithValuesAsync(int id_group_child, int tenantId) {
            return base.Channel.GetTimestampsApprovalWithValuesAsync(id_group_child, tenantId);
        }
        
        /// <summary>
        /// Calls the GetApprovalLogsByApId operation of the ExecutionController service
        /// </summary>
        /// <param name="apId">The parameter apId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetApprovalLogsByApId operation</returns>
        public System.Collections.Generic.List<ApprovalLog> GetApprovalLogsByApId(int apId, int tenantId) {
            return base.Channel.GetApprovalLogsByApId(apId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetApprovalLogsByApId operation of the ExecutionController service
        /// </summary>
        /// <param name="apId">The parameter apId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalLog>> GetApprovalLogsByApIdAsync(int apId, int tenantId) {
            return base.Channel.GetApprovalLogsByApIdAsync(apId, tenantId);
        }
        
        /// <summary>
        /// Calls the GetApprovalLogsByWfId operation of the ExecutionController service
        /// </summary>
        /// <param name="wfId">The parameter wfId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetApprovalLogsByWfId operation</returns>
        public System.Collections.Generic.List<ApprovalLog> GetApprovalLogsByWfId(int wfId, int tenantId) {
            return base.Channel.GetApprovalLogsByWfId(wfId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetApprovalLogsByWfId operation of the ExecutionController service
        /// </summary>
        /// <param name="wfId">The parameter wfId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalLog>> GetApprovalLogsByWfIdAsync(int wfId, int tenantId) {
            return base.Channel.GetApprovalLogsByWfIdAsync(wfId, tenantId);
        }
        
        /// <summary>
        /// Calls the GetApprovalDetailsByWfid operation of the ExecutionController service
        /// </summary>
        /// <param name="wfId">The parameter wfId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetApprovalDetailsByWfid operation</returns>
        public System.Collections.Generic.List<ApprovalDetails> GetApprovalDetailsByWfid(int wfId, int tenantId) {
            return base.Channel.GetApprovalDetailsByWfid(wfId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetApprovalDetailsByWfid operation of the ExecutionController service
        /// </summary>
        /// <param name="wfId">The parameter wfId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalDetails>> GetApprovalDetailsByWfidAsync(int wfId, int tenantId) {
            return base.Channel.GetApprovalDetailsByWfidAsync(wfId, tenantId);
        }
        
        /// <summary>
        /// Calls the GetTimestampsApprovalWithValuesByGuid operation of the ExecutionController service
        /// </summary>
        /// <param name="guid">The parameter guid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetTimestampsApprovalWithValuesByGuid operation</returns>
        public ParametersObject GetTimestampsApprovalWithValuesByGuid(string guid, int tenantId) {
            return base.Channel.GetTimestampsApprovalWithValuesByGuid(guid, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetTimestampsApprovalWithValuesByGuid operation of the ExecutionController service
        /// </summary>
        /// <param name="guid">The parameter guid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<ParametersObject> GetTimestampsApprovalWithValuesByGuidAsync(string guid, int tenantId) {
            return base.Channel.GetTimestampsApprovalWithValuesByGuidAsync(guid, tenantId);
        }
        
        /// <summary>
        /// Calls the RunWorkflow operation of the ExecutionController service
        /// </summary>
        /// <param name="parameters">The parameter parameters</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the RunWorkflow operation</returns>
        public System.Collections.Generic.Dictionary<int, string> RunWorkflow(WorkflowStartParameters parameters, int tenantId) {
            return base.Channel.RunWorkflow(parameters, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the RunWorkflow operation of the ExecutionController service
        /// </summary>
        /// <param name="parameters">The parameter parameters</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> RunWorkflowAsync(WorkflowStartParameters parameters, int tenantId) {
            return base.Channel.RunWorkflowAsync(parameters, tenantId);
        }
        
        /// <summary>
        /// Calls the RunWorkflowWithLanguage operation of the ExecutionController service
        /// </summary>
        /// <param name="parameters">The parameter parameters</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <param name="language">The parameter language</param>
        /// <returns>The result of the RunWorkflowWithLanguage operation</returns>
        public System.Collections.Generic.Dictionary<int, string> RunWorkflowWithLanguage(WorkflowStartParameters parameters, int tenantId, string language) {
            return base.Channel.RunWorkflowWithLanguage(parameters, tenantId, language);
        }
        
        /// <summary>
        /// Asynchronously calls the RunWorkflowWithLanguage operation of the ExecutionController service
        /// </summary>
        /// <param name="parameters">The parameter parameters</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <param name="language">The parameter language</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> RunWorkflowWithLanguageAsync(WorkflowStartParameters parameters, int tenantId, string language) {
            return base.Channel.RunWorkflowWithLanguageAsync(parameters, tenantId, language);
        }
        
        /// <summary>
        /// Calls the ScheduleWeeklyUpdate operation of the ExecutionController service
        /// </summary>
        /// <param name="repeatWeek">The parameter repeatWeek</param>
        /// <param name="schedule_time">The parameter schedule_time</param>
        /// <param name="stopNever">The parameter stopNever</param>
        /// <param name="stopAfter">The parameter stopAfter</param>
        /// <param name="schedule_time_on">The parameter schedule_time_on</param>
        /// <param name="repM">The parameter repM</param>
        /// <param name="repT">The parameter repT</param>
        /// <param name="repW">The parameter repW</param>
        /// <param name="repTh">The parameter repTh</param>
        /// <param name="repFr">The parameter repFr</param>
        /// <param name="repSa">The parameter repSa</param>
        /// <param name="repSu">The parameter repSu</param>
        /// <param name="dailytspId">The parameter dailytspId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the ScheduleWeeklyUpdate operation</returns>
        public bool ScheduleWeeklyUpdate(string repeatWeek, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string repM, string repT, string repW, string repTh, string repFr, string repSa, string repSu, string dailytspId, int tenantId) {
            return base.Channel.ScheduleWeeklyUpdate(repeatWeek, schedule_time, stopNever, stopAfter, schedule_time_on, repM, repT, repW, repTh, repFr, repSa, repSu, dailytspId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the ScheduleWeeklyUpdate operation of the ExecutionController service
        /// </summary>
        /// <param name="repeatWeek">The parameter repeatWeek</param>
        /// <param name="schedule_time">The parameter schedule_time</param>
        /// <param name="stopNever">The parameter stopNever</param>
        /// <param name="stopAfter">The parameter stopAfter</param>
        /// <param name="schedule_time_on">The parameter schedule_time_on</param>
        /// <param name="repM">The parameter repM</param>
        /// <param name="repT">The parameter repT</param>
        /// <param name="repW">The parameter repW</param>
        /// <param name="repTh">The parameter repTh</param>
        /// <param name="repFr">The parameter repFr</param>
        /// <param name="repSa">The parameter repSa</param>
        /// <param name="repSu">The parameter repSu</param>
        /// <param name="dailytspId">The parameter dailytspId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> ScheduleWeeklyUpdateAsync(string repeatWeek, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string repM, string repT, string repW, string repTh, string repFr, string repSa, string repSu, string dailytspId, int tenantId) {
            return base.Channel.ScheduleWeeklyUpdateAsync(repeatWeek, schedule_time, stopNever, stopAfter, schedule_time_on, repM, repT, repW, repTh, repFr, repSa, repSu, dailytspId, tenantId);
        }
        
        /// <summary>
        /// Calls the ScheduleHourlyUpdate operation of the ExecutionController service
        /// </summary>
        /// <param name="repeatHour">The parameter repeatHour</param>
        /// <param name="schedule_time">The parameter schedule_time</param>
        /// <param name="stopNever">The parameter stopNever</param>
        /// <param name="stopAfter">The parameter stopAfter</param>
        /// <param name="schedule_time_on">The parameter schedule_time_on</param>
        /// <param name="dailytspId">The parameter dailytspId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the ScheduleHourlyUpdate operation</returns>
        public bool ScheduleHourlyUpdate(string repeatHour, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId) {
            return base.Channel.ScheduleHourlyUpdate(repeatHour, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the ScheduleHourlyUpdate operation of the ExecutionController service
        /// </summary>
        /// <param name="repeatHour">The parameter repeatHour</param>
        /// <param name="schedule_time">The parameter schedule_time</param>
        /// <param name="stopNever">The parameter stopNever</param>
        /// <param name="stopAfter">The parameter stopAfter</param>
        /// <param name="schedule_time_on">The parameter schedule_time_on</param>
        /// <param name="dailytspId">The parameter dailytspId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> ScheduleHourlyUpdateAsync(string repeatHour, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId) {
            return base.Channel.ScheduleHourlyUpdateAsync(repeatHour, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, tenantId);
        }
        
        /// <summary>
        /// Calls the ScheduleMinutelyyUpdate operation of the ExecutionController service
        /// </summary>
        /// <param name="repeatMinute">The parameter repeatMinute</param>
        /// <param name="schedule_time">The parameter schedule_time</param>
        /// <param name="stopNever">The parameter stopNever</param>
        /// <param name="stopAfter">The parameter stopAfter</param>
        /// <param name="schedule_time_on">The parameter schedule_time_on</param>
        /// <param name="dailytspId">The parameter dailytspId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the ScheduleMinutelyyUpdate operation</returns>
        public bool ScheduleMinutelyyUpdate(string repeatMinute, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId) {
            return base.Channel.ScheduleMinutelyyUpdate(repeatMinute, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the ScheduleMinutelyyUpdate operation of the ExecutionController service
        /// </summary>
        /// <param name="repeatMinute">The parameter repeatMinute</param>
        /// <param name="schedule_time">The parameter schedule_time</param>
        /// <param name="stopNever">The parameter stopNever</param>
        /// <param name="stopAfter">The parameter stopAfter</param>
        /// <param name="schedule_time_on">The parameter schedule_time_on</param>
        /// <param name="dailytspId">The parameter dailytspId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> ScheduleMinutelyyUpdateAsync(string repeatMinute, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId) {
            return base.Channel.ScheduleMinutelyyUpdateAsync(repeatMinute, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, tenantId);
        }
        
        /// <summary>
        /// Calls the ScheduleDailyUpdate operation of the ExecutionController service
        /// </summary>
        /// <param name="repeatDay">The parameter repeatDay</param>
        /// <param name="schedule_time">The parameter schedule_time</param>
        /// <param name="stopNever">The parameter stopNever</param>
        /// <param name="stopAfter">The parameter stopAfter</param>
        /// <param name="schedule_time_on">The parameter schedule_time_on</param>
        /// <param name="dailytspId">The parameter dailytspId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the ScheduleDailyUpdate operation</returns>
        public bool ScheduleDailyUpdate(string repeatDay, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId) {
            return base.Channel.ScheduleDailyUpdate(repeatDay, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the ScheduleDailyUpdate operation of the ExecutionController service
        /// </summary>
        /// <param name="repeatDay">The parameter repeatDay</param>
        /// <param name="schedule_time">The parameter schedule_time</param>
        /// <param name="stopNever">The parameter stopNever</param>
        /// <param name="stopAfter">The parameter stopAfter</param>
        /// <param name="schedule_time_on">The parameter schedule_time_on</param>
        /// <param name="dailytspId">The parameter dailytspId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> ScheduleDailyUpdateAsync(string repeatDay, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId) {
            return base.Channel.ScheduleDailyUpdateAsync(repeatDay, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, tenantId);
        }
        
        /// <summary>
        /// Calls the ScheduleYearlyUpdate operation of the ExecutionController service
        /// </summary>
        /// <param name="repeatYear">The parameter repeatYear</param>
        /// <param name="schedule_time">The parameter schedule_time</param>
        /// <param name="stopNever">The parameter stopNever</param>
        /// <param name="stopAfter">The parameter stopAfter</param>
        /// <param name="schedule_time_on">The parameter schedule_time_on</param>
        /// <param name="dailytspId">The parameter dailytspId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the ScheduleYearlyUpdate operation</returns>
        public bool ScheduleYearlyUpdate(string repeatYear, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId) {
            return base.Channel.ScheduleYearlyUpdate(repeatYear, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the ScheduleYearlyUpdate operation of the ExecutionController service
        /// </summary>
        /// <param name="repeatYear">The parameter repeatYear</param>
        /// <param name="schedule_time">The parameter schedule_time</param>
        /// <param name="stopNever">The parameter stopNever</param>
        /// <param name="stopAfter">The parameter stopAfter</param>
        /// <param name="schedule_time_on">The parameter schedule_time_on</param>
        /// <param name="dailytspId">The parameter dailytspId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> ScheduleYearlyUpdateAsync(string repeatYear, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId) {
            return base.Channel.ScheduleYearlyUpdateAsync(repeatYear, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, tenantId);
        }
        
        /// <summary>
        /// Calls the ScheduleWorkflow operation of the ExecutionController service
        /// </summary>
        /// <param name="parameters">The parameter parameters</param>
        /// <param name="startTimestamp">The parameter startTimestamp</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the ScheduleWorkflow operation</returns>
        public int ScheduleWorkflow(WorkflowStartParameters parameters, System.DateTime startTimestamp, int tenantId) {
            return base.Channel.ScheduleWorkflow(parameters, startTimestamp, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the ScheduleWorkflow operation of the ExecutionController service
        /// </summary>
        /// <param name="parameters">The parameter parameters</param>
        /// <param name="startTimestamp">The parameter startTimestamp</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<int> ScheduleWorkflowAsync(WorkflowStartParameters parameters, System.DateTime startTimestamp, int tenantId) {
            return base.Channel.ScheduleWorkflowAsync(parameters, startTimestamp, tenantId);
        }
        
        /// <summary>
        /// Calls the SetScheduledWFUser operation of the ExecutionController service
        /// </summary>
        /// <param name="schedId">The parameter schedId</param>
        /// <param name="onlyUser">The parameter onlyUser</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the SetScheduledWFUser operation</returns>
        public bool SetScheduledWFUser(int schedId, bool onlyUser, int tenantId) {
            return base.Channel.SetScheduledWFUser(schedId, onlyUser, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the SetScheduledWFUser operation of the ExecutionController service
        /// </summary>
        /// <param name="schedId">The parameter schedId</param>
        /// <param name="onlyUser">The parameter onlyUser</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> SetScheduledWFUserAsync(int schedId, bool onlyUser, int tenantId) {
            return base.Channel.SetScheduledWFUserAsync(schedId, onlyUser, tenantId);
        }
        
        /// <summary>
        /// Calls the SetScheduledFallback operation of the ExecutionController service
        /// </summary>
        /// <param name="schedId">The parameter schedId</param>
        /// <param name="fallback">The parameter fallback</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the SetScheduledFallback operation</returns>
        public bool SetScheduledFallback(int schedId, bool fallback, int tenantId) {
            return base.Channel.SetScheduledFallback(schedId, fallback, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the SetScheduledFallback operation of the ExecutionController service
        /// </summary>
        /// <param name="schedId">The parameter schedId</param>
        /// <param name="fallback">The parameter fallback</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> SetScheduledFallbackAsync(int schedId, bool fallback, int tenantId) {
            return base.Channel.SetScheduledFallbackAsync(schedId, fallback, tenantId);
        }
        
        /// <summary>
        /// Calls the UpdateTenantsList operation of the ExecutionController service
        /// </summary>
        public void UpdateTenantsList() {
            base.Channel.UpdateTenantsList();
        }
        
        /// <summary>
        /// Asynchronously calls the UpdateTenantsList operation of the ExecutionController service
        /// </summary>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task UpdateTenantsListAsync() {
            return base.Channel.UpdateTenantsListAsync();
        }
        
        /// <summary>
        /// Calls the GetTenants operation of the ExecutionController service
        /// </summary>
        /// <returns>The result of the GetTenants operation</returns>
        public System.Collections.Generic.Dictionary<int, string> GetTenants() {
            return base.Channel.GetTenants();
        }
        
        /// <summary>
        /// Asynchronously calls the GetTenants operation of the ExecutionController service
        /// </summary>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> GetTenantsAsync() {
            return base.Channel.GetTenantsAsync();
        }
        
        /// <summary>
        /// Calls the LoadAndCompleteInstance operation of the ExecutionController service
        /// </summary>
        /// <param name="wfguid">The parameter wfguid</param>
        /// <param name="wfID">The parameter wfID</param>
        /// <param name="idGroupChild">The parameter idGroupChild</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <param name="token">The parameter token</param>
        public void LoadAndCompleteInstance(string wfguid, int wfID, int idGroupChild, int tenantId, string token) {
            base.Channel.LoadAndCompleteInstance(wfguid, wfID, idGroupChild, tenantId, token);
        }
        
        /// <summary>
        /// Asynchronously calls the LoadAndCompleteInstance operation of the ExecutionController service
        /// </summary>
        /// <param name="wfguid">The parameter wfguid</param>
        /// <param name="wfID">The parameter wfID</param>
        /// <param name="idGroupChild">The parameter idGroupChild</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <param name="token">The parameter token</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task LoadAndCompleteInstanceAsync(string wfguid, int wfID, int idGroupChild, int tenantId, string token) {
            return base.Channel.LoadAndCompleteInstanceAsync(wfguid, wfID, idGroupChild, tenantId, token);
        }
        
        /// <summary>
        /// Calls the ScheduleMonthlyUpdate operation of the ExecutionController service
        /// </summary>
        /// <param name="repeatMonth">The parameter repeatMonth</param>
        /// <param name="schedule_time">The parameter schedule_time</param>
        /// <param name="stopNever">The parameter stopNever</param>
        /// <param name="stopAfter">The parameter stopAfter</param>
        /// <param name="schedule_time_on">The parameter schedule_time_on</param>
        /// <param name="dailytspId">The parameter dailytspId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the ScheduleMonthlyUpdate operation</returns>
        public bool ScheduleMonthlyUpdate(string repeatMonth, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId) {
            return base.Channel.ScheduleMonthlyUpdate(repeatMonth, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the ScheduleMonthlyUpdate operation of the ExecutionController service
        /// </summary>
        /// <param name="repeatMonth">The parameter repeatMonth</param>
        /// <param name="schedule_time">The parameter schedule_time</param>
        /// <param name="stopNever">The parameter stopNever</param>
        /// <param name="stopAfter">The parameter stopAfter</param>
        /// <param name="schedule_time_on">The parameter schedule_time_on</param>
        /// <param name="dailytspId">The parameter dailytspId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> ScheduleMonthlyUpdateAsync(string repeatMonth, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId) {
            return base.Channel.ScheduleMonthlyUpdateAsync(repeatMonth, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, tenantId);
        }
        
        /// <summary>
        /// Calls the StopApproval operation of the ExecutionController service
        /// </summary>
        /// <param name="details">The parameter details</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the StopApproval operation</returns>
        public bool StopApproval(int details, int tenantId) {
            return base.Channel.StopApproval(details, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the StopApproval operation of the ExecutionController service
        /// </summary>
        /// <param name="details">The parameter details</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> StopApprovalAsync(int details, int tenantId) {
            return base.Channel.StopApprovalAsync(details, tenantId);
        }
        
        /// <summary>
        /// Calls the StopApprovalFromActivity operation of the ExecutionController service
        /// </summary>
        /// <param name="details_ID">The parameter details_ID</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the StopApprovalFromActivity operation</returns>
        public bool StopApprovalFromActivity(int details_ID, int tenantId) {
            return base.Channel.StopApprovalFromActivity(details_ID, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the StopApprovalFromActivity operation of the ExecutionController service
        /// </summary>
        /// <param name="details_ID">The parameter details_ID</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> StopApprovalFromActivityAsync(int details_ID, int tenantId) {
            return base.Channel.StopApprovalFromActivityAsync(details_ID, tenantId);
        }
        
        /// <summary>
        /// Calls the StopRunning operation of the ExecutionController service
        /// </summary>
        /// <param name="guid">The parameter guid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the StopRunning operation</returns>
        public bool StopRunning(string guid, int tenantId) {
            return base.Channel.StopRunning(guid, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the StopRunning operation of the ExecutionController service
        /// </summary>
        /// <param name="guid">The parameter guid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> StopRunningAsync(string guid, int tenantId) {
            return base.Channel.StopRunningAsync(guid, tenantId);
        }
        
        /// <summary>
        /// Calls the StopScheduled operation of the ExecutionController service
        /// </summary>
        /// <param name="id">The parameter id</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the StopScheduled operation</returns>
        public bool StopScheduled(int id, int tenantId) {
            return base.Channel.StopScheduled(id, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the StopScheduled operation of the ExecutionController service
        /// </summary>
        /// <param name="id">The parameter id</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> StopScheduledAsync(int id, int tenantId) {
            return base.Channel.StopScheduledAsync(id, tenantId);
        }
        
        /// <summary>
        /// Calls the GetWorkflowsTimestampsByDisplayNameID operation of the ExecutionController service
        /// </summary>
        /// <param name="displayNameId">The parameter displayNameId</param>
        /// <param name="isDefault">The parameter isDefault</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetWorkflowsTimestampsByDisplayNameID operation</returns>
        public System.Collections.Generic.List<WorkflowTimestamp> GetWorkflowsTimestampsByDisplayNameID(int displayNameId, bool isDefault, int tenantId) {
            return base.Channel.GetWorkflowsTimestampsByDisplayNameID(displayNameId, isDefault, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetWorkflowsTimestampsByDisplayNameID operation of the ExecutionController service
        /// </summary>
        /// <param name="displayNameId">The parameter displayNameId</param>
        /// <param name="isDefault">The parameter isDefault</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetWorkflowsTimestampsByDisplayNameIDAsync(int displayNameId, bool isDefault, int tenantId) {
            return base.Channel.GetWorkflowsTimestampsByDisplayNameIDAsync(displayNameId, isDefault, tenantId);
        }
        
        /// <summary>
        /// Calls the GetTimestampsApproval operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetTimestampsApproval operation</returns>
        public System.Collections.Generic.List<ApprovalDetails> GetTimestampsApproval(int id_group_child, int tenantId) {
            return base.Channel.GetTimestampsApproval(id_group_child, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetTimestampsApproval operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalDetails>> GetTimestampsApprovalAsync(int id_group_child, int tenantId) {
            return base.Channel.GetTimestampsApprovalAsync(id_group_child, tenantId);
        }
        
        /// <summary>
        /// Calls the GetTimestampsScheduled operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetTimestampsScheduled operation</returns>
        public System.Collections.Generic.List<WorkflowStartParameters> GetTimestampsScheduled(int id_group_child, int tenantId) {
            return base.Channel.GetTimestampsScheduled(id_group_child, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetTimestampsScheduled operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowStartParameters>> GetTimestampsScheduledAsync(int id_group_child, int tenantId) {
            return base.Channel.GetTimestampsScheduledAsync(id_group_child, tenantId);
        }
        
        /// <summary>
        /// Calls the GetTimestampsScheduledAll operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetTimestampsScheduledAll operation</returns>
        public System.Collections.Generic.List<WorkflowStartParameters> GetTimestampsScheduledAll(int tenantId) {
            return base.Channel.GetTimestampsScheduledAll(tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetTimestampsScheduledAll operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowStartParameters>> GetTimestampsScheduledAllAsync(int tenantId) {
            return base.Channel.GetTimestampsScheduledAllAsync(tenantId);
        }
        
        /// <summary>
        /// Calls the GetLastRepetitiveScheduled operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetLastRepetitiveScheduled operation</returns>
        public int GetLastRepetitiveScheduled(int tenantId) {
            return base.Channel.GetLastRepetitiveScheduled(tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetLastRepetitiveScheduled operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<int> GetLastRepetitiveScheduledAsync(int tenantId) {
            return base.Channel.GetLastRepetitiveScheduledAsync(tenantId);
        }
        
        /// <summary>
        /// Calls the GetLinuxPerformanceScoreByEndpoint operation of the ExecutionController service
        /// </summary>
        /// <param name="endpoint">The parameter endpoint</param>
        /// <returns>The result of the GetLinuxPerformanceScoreByEndpoint operation</returns>
        public float GetLinuxPerformanceScoreByEndpoint(string endpoint) {
            return base.Channel.GetLinuxPerformanceScoreByEndpoint(endpoint);
        }
        
        /// <summary>
        /// Asynchronously calls the GetLinuxPerformanceScoreByEndpoint operation of the ExecutionController service
        /// </summary>
        /// <param name="endpoint">The parameter endpoint</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<float> GetLinuxPerformanceScoreByEndpointAsync(string endpoint) {
            return base.Channel.GetLinuxPerformanceScoreByEndpointAsync(endpoint);
        }
        
        /// <summary>
        /// Calls the SetLanguageType operation of the ExecutionController service
        /// </summary>
        /// <param name="languageType">The parameter languageType</param>
        /// <param name="tenantId">The parameter tenantId</param>
        public void SetLanguageType(string languageType, int tenantId) {
            base.Channel.SetLanguageType(languageType, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the SetLanguageType operation of the ExecutionController service
        /// </summary>
        /// <param name="languageType">The parameter languageType</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task SetLanguageTypeAsync(string languageType, int tenantId) {
            return base.Channel.SetLanguageTypeAsync(languageType, tenantId);
        }
        
        /// <summary>
        /// Calls the GetLanguageType operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetLanguageType operation</returns>
        public string GetLanguageType(int tenantId) {
            return base.Channel.GetLanguageType(tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetLanguageType operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<string> GetLanguageTypeAsync(int tenantId) {
            return base.Channel.GetLanguageTypeAsync(tenantId);
        }
        
        /// <summary>
        /// Calls the GetRepetitiveTimestampsScheduledAll operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetRepetitiveTimestampsScheduledAll operation</returns>
        public System.Collections.Generic.List<WorkflowSchedule> GetRepetitiveTimestampsScheduledAll(int tenantId) {
            return base.Channel.GetRepetitiveTimestampsScheduledAll(tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetRepetitiveTimestampsScheduledAll operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowSchedule>> GetRepetitiveTimestampsScheduledAllAsync(int tenantId) {
            return base.Channel.GetRepetitiveTimestampsScheduledAllAsync(tenantId);
        }
        
        /// <summary>
        /// Calls the GetScheduledWFUser operation of the ExecutionController service
        /// </summary>
        /// <param name="schedId">The parameter schedId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetScheduledWFUser operation</returns>
        public bool GetScheduledWFUser(int schedId, int tenantId) {
            return base.Channel.GetScheduledWFUser(schedId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetScheduledWFUser operation of the ExecutionController service
        /// </summary>
        /// <param name="schedId">The parameter schedId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> GetScheduledWFUserAsync(int schedId, int tenantId) {
            return base.Channel.GetScheduledWFUserAsync(schedId, tenantId);
        }
        
        /// <summary>
        /// Calls the GetScheduledFallback operation of the ExecutionController service
        /// </summary>
        /// <param name="schedId">The parameter schedId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetScheduledFallback operation</returns>
        public bool GetScheduledFallback(int schedId, int tenantId) {
            return base.Channel.GetScheduledFallback(schedId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetScheduledFallback operation of the ExecutionController service
        /// </summary>
        /// <param name="schedId">The parameter schedId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> GetScheduledFallbackAsync(int schedId, int tenantId) {
            return base.Channel.GetScheduledFallbackAsync(schedId, tenantId);
        }
        
        /// <summary>
        /// Calls the GetLDAPValue operation of the ExecutionController service
        /// </summary>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantID">The parameter tenantID</param>
        /// <returns>The result of the GetLDAPValue operation</returns>
        public ADDomain GetLDAPValue(string domain, int tenantID) {
            return base.Channel.GetLDAPValue(domain, tenantID);
        }
        
        /// <summary>
        /// Asynchronously calls the GetLDAPValue operation of the ExecutionController service
        /// </summary>
        /// <param name="domain">The parameter domain</param>
        /// <param name="tenantID">The parameter tenantID</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<ADDomain> GetLDAPValueAsync(string domain, int tenantID) {
            return base.Channel.GetLDAPValueAsync(domain, tenantID);
        }
        
        /// <summary>
        /// Calls the GetTimestampsRunning operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetTimestampsRunning operation</returns>
        public System.Collections.Generic.List<WorkflowStartParameters> GetTimestampsRunning(int id_group_child, int tenantId) {
            return base.Channel.GetTimestampsRunning(id_group_child, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetTimestampsRunning operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowStartParameters>> GetTimestampsRunningAsync(int id_group_child, int tenantId) {
            return base.Channel.GetTimestampsRunningAsync(id_group_child, tenantId);
        }
        
        /// <summary>
        /// Calls the ChangeWaitingParameters operation of the ExecutionController service
        /// </summary>
        /// <param name="WorkflowGUID">The parameter WorkflowGUID</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <param name="value">The parameter value</param>
        /// <returns>The result of the ChangeWaitingParameters operation</returns>
        public bool ChangeWaitingParameters(string WorkflowGUID, int tenantId, object value) {
            return base.Channel.ChangeWaitingParameters(WorkflowGUID, tenantId, value);
        }
        
        /// <summary>
        /// Asynchronously calls the ChangeWaitingParameters operation of the ExecutionController service
        /// </summary>
        /// <param name="WorkflowGUID">The parameter WorkflowGUID</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <param name="value">The parameter value</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> ChangeWaitingParametersAsync(string WorkflowGUID, int tenantId, object value) {
            return base.Channel.ChangeWaitingParametersAsync(WorkflowGUID, tenantId, value);
        }
        
        /// <summary>
        /// Calls the UpdateWaitForInputParameters operation of the ExecutionController service
        /// </summary>
        /// <param name="serializedParams">The parameter serializedParams</param>
        /// <param name="guid">The parameter guid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        public void UpdateWaitForInputParameters(byte[] serializedParams, string guid, int tenantId) {
            base.Channel.UpdateWaitForInputParameters(serializedParams, guid, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the UpdateWaitForInputParameters operation of the ExecutionController service
        /// </summary>
        /// <param name="serializedParams">The parameter serializedParams</param>
        /// <param name="guid">The parameter guid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task UpdateWaitForInputParametersAsync(byte[] serializedParams, string guid, int tenantId) {
            return base.Channel.UpdateWaitForInputParametersAsync(serializedParams, guid, tenantId);
        }
        
        /// <summary>
        /// Calls the GetTimestampsRunningForAll operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetTimestampsRunningForAll operation</returns>
        public System.Collections.Generic.List<WorkflowStartParameters> GetTimestampsRunningForAll(int tenantId) {
            return base.Channel.GetTimestampsRunningForAll(tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetTimestampsRunningForAll operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowStartParameters>> GetTimestampsRunningForAllAsync(int tenantId) {
            return base.Channel.GetTimestampsRunningForAllAsync(tenantId);
        }
        
        /// <summary>
        /// Calls the ChangeNotifiedByMailStatus operation of the ExecutionController service
        /// </summary>
        /// <param name="wfGuid">The parameter wfGuid</param>
        /// <param name="status">The parameter status</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the ChangeNotifiedByMailStatus operation</returns>
        public bool ChangeNotifiedByMailStatus(string wfGuid, bool status, int tenantId) {
            return base.Channel.ChangeNotifiedByMailStatus(wfGuid, status, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the ChangeNotifiedByMailStatus operation of the ExecutionController service
        /// </summary>
        /// <param name="wfGuid">The parameter wfGuid</param>
        /// <param name="status">The parameter status</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> ChangeNotifiedByMailStatusAsync(string wfGuid, bool status, int tenantId) {
            return base.Channel.ChangeNotifiedByMailStatusAsync(wfGuid, status, tenantId);
        }
        
        /// <summary>
        /// Calls the GetNotifiedByMailForExpiredStatus operation of the ExecutionController service
        /// </summary>
        /// <param name="wfGuid">The parameter wfGuid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetNotifiedByMailForExpiredStatus operation</returns>
        public bool GetNotifiedByMailForExpiredStatus(string wfGuid, int tenantId) {
            return base.Channel.GetNotifiedByMailForExpiredStatus(wfGuid, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetNotifiedByMailForExpiredStatus operation of the ExecutionController service
        /// </summary>
        /// <param name="wfGuid">The parameter wfGuid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> GetNotifiedByMailForExpiredStatusAsync(string wfGuid, int tenantId) {
            return base.Channel.GetNotifiedByMailForExpiredStatusAsync(wfGuid, tenantId);
        }
        
        /// <summary>
        /// Calls the ChangeNotifiedByMailForExpiredStatus operation of the ExecutionController service
        /// </summary>
        /// <param name="wfGuid">The parameter wfGuid</param>
        /// <param name="status">The parameter status</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the ChangeNotifiedByMailForExpiredStatus operation</returns>
        public bool ChangeNotifiedByMailForExpiredStatus(string wfGuid, bool status, int tenantId) {
            return base.Channel.ChangeNotifiedByMailForExpiredStatus(wfGuid, status, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the ChangeNotifiedByMailForExpiredStatus operation of the ExecutionController service
        /// </summary>
        /// <param name="wfGuid">The parameter wfGuid</param>
        /// <param name="status">The parameter status</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> ChangeNotifiedByMailForExpiredStatusAsync(string wfGuid, bool status, int tenantId) {
            return base.Channel.ChangeNotifiedByMailForExpiredStatusAsync(wfGuid, status, tenantId);
        }
        
        /// <summary>
        /// Calls the GetWaitingForMoreInputParameters operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetWaitingForMoreInputParameters operation</returns>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, ParametersObject>> GetWaitingForMoreInputParameters(int id_group_child, int tenantId) {
            return base.Channel.GetWaitingForMoreInputParameters(id_group_child, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetWaitingForMoreInputParameters operation of the ExecutionController service
        /// </summary>
        /// <param name="id_group_child">The parameter id_group_child</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, ParametersObject>>> GetWaitingForMoreInputParametersAsync(int id_group_child, int tenantId) {
            return base.Channel.GetWaitingForMoreInputParametersAsync(id_group_child, tenantId);
        }
        
        /// <summary>
        /// Calls the GetWaitingForMoreInputParametersForAll operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetWaitingForMoreInputParametersForAll operation</returns>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, ParametersObject>> GetWaitingForMoreInputParametersForAll(int tenantId) {
            return base.Channel.GetWaitingForMoreInputParametersForAll(tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetWaitingForMoreInputParametersForAll operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, ParametersObject>>> GetWaitingForMoreInputParametersForAllAsync(int tenantId) {
            return base.Channel.GetWaitingForMoreInputParametersForAllAsync(tenantId);
        }
        
        /// <summary>
        /// Calls the SetWaitForModeInputStartedByParameter operation of the ExecutionController service
        /// </summary>
        /// <param name="WorkflowGUID">The parameter WorkflowGUID</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the SetWaitForModeInputStartedByParameter operation</returns>
        public bool SetWaitForModeInputStartedByParameter(string WorkflowGUID, int tenantId) {
            return base.Channel.SetWaitForModeInputStartedByParameter(WorkflowGUID, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the SetWaitForModeInputStartedByParameter operation of the ExecutionController service
        /// </summary>
        /// <param name="WorkflowGUID">The parameter WorkflowGUID</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> SetWaitForModeInputStartedByParameterAsync(string WorkflowGUID, int tenantId) {
            return base.Channel.SetWaitForModeInputStartedByParameterAsync(WorkflowGUID, tenantId);
        }
        
        /// <summary>
        /// Calls the GetAllActivityApprovalDetails operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetAllActivityApprovalDetails operation</returns>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, System.Tuple<string, string, bool>>> GetAllActivityApprovalDetails(int tenantId) {
            return base.Channel.GetAllActivityApprovalDetails(tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetAllActivityApprovalDetails operation of the ExecutionController service
        /// </summary>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, System.Tuple<string, string, bool>>>> GetAllActivityApprovalDetailsAsync(int tenantId) {
            return base.Channel.GetAllActivityApprovalDetailsAsync(tenantId);
        }
        
        /// <summary>
        /// Calls the PrepareActivityApprovalProcess operation of the ExecutionController service
        /// </summary>
        /// <param name="wfGuid">The parameter wfGuid</param>
        /// <param name="selectedRole">The parameter selectedRole</param>
        /// <param name="days">The parameter days</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the PrepareActivityApprovalProcess operation</returns>
        public bool PrepareActivityApprovalProcess(string wfGuid, string selectedRole, int days, int tenantId) {
            return base.Channel.PrepareActivityApprovalProcess(wfGuid, selectedRole, days, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the PrepareActivityApprovalProcess operation of the ExecutionController service
        /// </summary>
        /// <param name="wfGuid">The parameter wfGuid</param>
        /// <param name="selectedRole">The parameter selectedRole</param>
        /// <param name="days">The parameter days</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> PrepareActivityApprovalProcessAsync(string wfGuid, string selectedRole, int days, int tenantId) {
            return base.Channel.PrepareActivityApprovalProcessAsync(wfGuid, selectedRole, days, tenantId);
        }
        
        /// <summary>
        /// Calls the GetUsersForApprovalWithValues operation of the ExecutionController service
        /// </summary>
        /// <param name="apId">The parameter apId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetUsersForApprovalWithValues operation</returns>
        public System.Collections.Generic.List<string> GetUsersForApprovalWithValues(int apId, int tenantId) {
            return base.Channel.GetUsersForApprovalWithValues(apId, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetUsersForApprovalWithValues operation of the ExecutionController service
        /// </summary>
        /// <param name="apId">The parameter apId</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetUsersForApprovalWithValuesAsync(int apId, int tenantId) {
            return base.Channel.GetUsersForApprovalWithValuesAsync(apId, tenantId);
        }
        
        /// <summary>
        /// Calls the PrepareApprovalWithValuesProcess operation of the ExecutionController service
        /// </summary>
        /// <param name="wfGuid">The parameter wfGuid</param>
        /// <param name="activityApprovalRole">The parameter activityApprovalRole</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the PrepareApprovalWithValuesProcess operation</returns>
        public bool PrepareApprovalWithValuesProcess(string wfGuid, int activityApprovalRole, int tenantId) {
            return base.Channel.PrepareApprovalWithValuesProcess(wfGuid, activityApprovalRole, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the PrepareApprovalWithValuesProcess operation of the ExecutionController service
        /// </summary>
        /// <param name="wfGuid">The parameter wfGuid</param>
        /// <param name="activityApprovalRole">The parameter activityApprovalRole</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> PrepareApprovalWithValuesProcessAsync(string wfGuid, int activityApprovalRole, int tenantId) {
            return base.Channel.PrepareApprovalWithValuesProcessAsync(wfGuid, activityApprovalRole, tenantId);
        }
        
        /// <summary>
        /// Calls the GetApprovalLogsByWfGuid operation of the ExecutionController service
        /// </summary>
        /// <param name="wfGuid">The parameter wfGuid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetApprovalLogsByWfGuid operation</returns>
        public System.Collections.Generic.List<ApprovalLog> GetApprovalLogsByWfGuid(string wfGuid, int tenantId) {
            return base.Channel.GetApprovalLogsByWfGuid(wfGuid, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetApprovalLogsByWfGuid operation of the ExecutionController service
        /// </summary>
        /// <param name="wfGuid">The parameter wfGuid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalLog>> GetApprovalLogsByWfGuidAsync(string wfGuid, int tenantId) {
            return base.Channel.GetApprovalLogsByWfGuidAsync(wfGuid, tenantId);
        }
        
        /// <summary>
        /// Calls the GetRuntimes operation of the ExecutionController service
        /// </summary>
        /// <returns>The result of the GetRuntimes operation</returns>
        public System.Collections.Generic.List<RuntimeBindingExtended> GetRuntimes() {
            return base.Channel.GetRuntimes();
        }
        
        /// <summary>
        /// Asynchronously calls the GetRuntimes operation of the ExecutionController service
        /// </summary>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RuntimeBindingExtended>> GetRuntimesAsync() {
            return base.Channel.GetRuntimesAsync();
        }
        
        /// <summary>
        /// Calls the GetReportingData operation of the ExecutionController service
        /// </summary>
        /// <param name="workflowGuid">The parameter workflowGuid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetReportingData operation</returns>
        public ReportingData GetReportingData(string workflowGuid, int tenantId) {
            return base.Channel.GetReportingData(workflowGuid, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetReportingData operation of the ExecutionController service
        /// </summary>
        /// <param name="workflowGuid">The parameter workflowGuid</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<ReportingData> GetReportingDataAsync(string workflowGuid, int tenantId) {
            return base.Channel.GetReportingDataAsync(workflowGuid, tenantId);
        }
        
        /// <summary>
        /// Calls the GetWorkflowTimestamp operation of the ExecutionController service
        /// </summary>
        /// <param name="workflowID">The parameter workflowID</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetWorkflowTimestamp operation</returns>
        public WorkflowTimestamp GetWorkflowTimestamp(int workflowID, int tenantId) {
            return base.Channel.GetWorkflowTimestamp(workflowID, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetWorkflowTimestamp operation of the ExecutionController service
        /// </summary>
        /// <param name="workflowID">The parameter workflowID</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<WorkflowTimestamp> GetWorkflowTimestampAsync(int workflowID, int tenantId) {
            return base.Channel.GetWorkflowTimestampAsync(workflowID, tenantId);
        }
        
        /// <summary>
        /// Calls the GetSettingValue operation of the ExecutionController service
        /// </summary>
        /// <param name="settingName">The parameter settingName</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the GetSettingValue operation</returns>
        public string GetSettingValue(SETTING settingName, int tenantId) {
            return base.Channel.GetSettingValue(settingName, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the GetSettingValue operation of the ExecutionController service
        /// </summary>
        /// <param name="settingName">The parameter settingName</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<string> GetSettingValueAsync(SETTING settingName, int tenantId) {
            return base.Channel.GetSettingValueAsync(settingName, tenantId);
        }
        
        /// <summary>
        /// Calls the SetSettingValue operation of the ExecutionController service
        /// </summary>
        /// <param name="settingName">The parameter settingName</param>
        /// <param name="settingValue">The parameter settingValue</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>The result of the SetSettingValue operation</returns>
        public bool SetSettingValue(SETTING settingName, string settingValue, int tenantId) {
            return base.Channel.SetSettingValue(settingName, settingValue, tenantId);
        }
        
        /// <summary>
        /// Asynchronously calls the SetSettingValue operation of the ExecutionController service
        /// </summary>
        /// <param name="settingName">The parameter settingName</param>
        /// <param name="settingValue">The parameter settingValue</param>
        /// <param name="tenantId">The parameter tenantId</param>
        /// <returns>A System.Threading.Tasks.Task that represents the ExecutionController service's response to the asynchronous call</returns>
        public System.Threading.Tasks.Task<bool> SetSettingValueAsync(SETTING settingName, string settingValue, int tenantId) {
            return base.Channel.SetSettingValueAsync(settingName, settingValue, tenantId);
        }
    }
}
