// The data contracts this reference shares with the Administration reference are built once, there.
using RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.ExecutionController {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ExecutionController.IExecutionController")]
    public interface IExecutionController {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetGroupChildIDForUser", ReplyAction="http://tempuri.org/IExecutionController/GetGroupChildIDForUserResponse")]
        int GetGroupChildIDForUser(string samAccount, string domain, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetGroupChildIDForUser", ReplyAction="http://tempuri.org/IExecutionController/GetGroupChildIDForUserResponse")]
        System.Threading.Tasks.Task<int> GetGroupChildIDForUserAsync(string samAccount, string domain, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetAccountForAddress", ReplyAction="http://tempuri.org/IExecutionController/GetAccountForAddressResponse")]
        GroupChild GetAccountForAddress(string email, string domain, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetAccountForAddress", ReplyAction="http://tempuri.org/IExecutionController/GetAccountForAddressResponse")]
        System.Threading.Tasks.Task<GroupChild> GetAccountForAddressAsync(string email, string domain, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetAgentsForGroup", ReplyAction="http://tempuri.org/IExecutionController/GetAgentsForGroupResponse")]
        System.Collections.Generic.Dictionary<string, int> GetAgentsForGroup(int groupid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetAgentsForGroup", ReplyAction="http://tempuri.org/IExecutionController/GetAgentsForGroupResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetAgentsForGroupAsync(int groupid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetPlatformGuid", ReplyAction="http://tempuri.org/IExecutionController/SetPlatformGuidResponse")]
        bool SetPlatformGuid(string guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetPlatformGuid", ReplyAction="http://tempuri.org/IExecutionController/SetPlatformGuidResponse")]
        System.Threading.Tasks.Task<bool> SetPlatformGuidAsync(string guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetPlatformGuid", ReplyAction="http://tempuri.org/IExecutionController/GetPlatformGuidResponse")]
        string GetPlatformGuid();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetPlatformGuid", ReplyAction="http://tempuri.org/IExecutionController/GetPlatformGuidResponse")]
        System.Threading.Tasks.Task<string> GetPlatformGuidAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetConnectionString", ReplyAction="http://tempuri.org/IExecutionController/SetConnectionStringResponse")]
        bool SetConnectionString(string ConnectionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetConnectionString", ReplyAction="http://tempuri.org/IExecutionController/SetConnectionStringResponse")]
        System.Threading.Tasks.Task<bool> SetConnectionStringAsync(string ConnectionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetConnectionString", ReplyAction="http://tempuri.org/IExecutionController/GetConnectionStringResponse")]
        string GetConnectionString(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetConnectionString", ReplyAction="http://tempuri.org/IExecutionController/GetConnectionStringResponse")]
        System.Threading.Tasks.Task<string> GetConnectionStringAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetMasterConnectionString", ReplyAction="http://tempuri.org/IExecutionController/SetMasterConnectionStringResponse")]
        bool SetMasterConnectionString(string ConnectionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetMasterConnectionString", ReplyAction="http://tempuri.org/IExecutionController/SetMasterConnectionStringResponse")]
        System.Threading.Tasks.Task<bool> SetMasterConnectionStringAsync(string ConnectionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetMasterConnectionString", ReplyAction="http://tempuri.org/IExecutionController/GetMasterConnectionStringResponse")]
        string GetMasterConnectionString();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetMasterConnectionString", ReplyAction="http://tempuri.org/IExecutionController/GetMasterConnectionStringResponse")]
        System.Threading.Tasks.Task<string> GetMasterConnectionStringAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetPlatormStatus", ReplyAction="http://tempuri.org/IExecutionController/GetPlatormStatusResponse")]
        RALVIDOR.Classes.Products.ComponentBase GetPlatormStatus(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetPlatormStatus", ReplyAction="http://tempuri.org/IExecutionController/GetPlatormStatusResponse")]
        System.Threading.Tasks.Task<RALVIDOR.Classes.Products.ComponentBase> GetPlatormStatusAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/DeleteApprovalLogById", ReplyAction="http://tempuri.org/IExecutionController/DeleteApprovalLogByIdResponse")]
        void DeleteApprovalLogById(int apId, int type, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/DeleteApprovalLogById", ReplyAction="http://tempuri.org/IExecutionController/DeleteApprovalLogByIdResponse")]
        System.Threading.Tasks.Task DeleteApprovalLogByIdAsync(int apId, int type, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetUsersForApprovalActivity", ReplyAction="http://tempuri.org/IExecutionController/GetUsersForApprovalActivityResponse")]
        System.Collections.Generic.List<GroupChild> GetUsersForApprovalActivity(int apId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetUsersForApprovalActivity", ReplyAction="http://tempuri.org/IExecutionController/GetUsersForApprovalActivityResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GroupChild>> GetUsersForApprovalActivityAsync(int apId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetAllScriptsForTimestamp", ReplyAction="http://tempuri.org/IExecutionController/GetAllScriptsForTimestampResponse")]
        System.Collections.Generic.List<CScript> GetAllScriptsForTimestamp(int timestampID, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetAllScriptsForTimestamp", ReplyAction="http://tempuri.org/IExecutionController/GetAllScriptsForTimestampResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CScript>> GetAllScriptsForTimestampAsync(int timestampID, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetAllGlobalVariablesForUser", ReplyAction="http://tempuri.org/IExecutionController/GetAllGlobalVariablesForUserResponse")]
        System.Collections.Generic.List<CVariable> GetAllGlobalVariablesForUser(string samAccount, string domain, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetAllGlobalVariablesForUser", ReplyAction="http://tempuri.org/IExecutionController/GetAllGlobalVariablesForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> GetAllGlobalVariablesForUserAsync(string samAccount, string domain, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetGlobalVariablesForUserPerFolder", ReplyAction="http://tempuri.org/IExecutionController/GetGlobalVariablesForUserPerFolderResponse")]
        System.Collections.Generic.List<CVariable> GetGlobalVariablesForUserPerFolder(string folderName, string samAccount, string domain, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetGlobalVariablesForUserPerFolder", ReplyAction="http://tempuri.org/IExecutionController/GetGlobalVariablesForUserPerFolderResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> GetGlobalVariablesForUserPerFolderAsync(string folderName, string samAccount, string domain, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetGVFoldersForUser", ReplyAction="http://tempuri.org/IExecutionController/GetGVFoldersForUserResponse")]
        System.Collections.Generic.List<CFolder> GetGVFoldersForUser(string samAccount, string domain, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetGVFoldersForUser", ReplyAction="http://tempuri.org/IExecutionController/GetGVFoldersForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CFolder>> GetGVFoldersForUserAsync(string samAccount, string domain, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetGlobalVariablesForUserByNames", ReplyAction="http://tempuri.org/IExecutionController/GetGlobalVariablesForUserByNamesResponse")]
        System.Collections.Generic.List<CVariable> GetGlobalVariablesForUserByNames(System.Collections.Generic.List<string> gvNames, string samAccount, string domain, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetGlobalVariablesForUserByNames", ReplyAction="http://tempuri.org/IExecutionController/GetGlobalVariablesForUserByNamesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> GetGlobalVariablesForUserByNamesAsync(System.Collections.Generic.List<string> gvNames, string samAccount, string domain, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetGroupsForUser", ReplyAction="http://tempuri.org/IExecutionController/GetGroupsForUserResponse")]
        System.Collections.Generic.List<GroupUserBase> GetGroupsForUser(string samAccount, bool showParents, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetGroupsForUser", ReplyAction="http://tempuri.org/IExecutionController/GetGroupsForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GroupUserBase>> GetGroupsForUserAsync(string samAccount, bool showParents, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/RunAutoStartWorkflows", ReplyAction="http://tempuri.org/IExecutionController/RunAutoStartWorkflowsResponse")]
        bool RunAutoStartWorkflows(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/RunAutoStartWorkflows", ReplyAction="http://tempuri.org/IExecutionController/RunAutoStartWorkflowsResponse")]
        System.Threading.Tasks.Task<bool> RunAutoStartWorkflowsAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/VoteUser", ReplyAction="http://tempuri.org/IExecutionController/VoteUserResponse")]
        bool VoteUser(int id_group_child, VoteType voted, int id_approval_details, string denyComment, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/VoteUser", ReplyAction="http://tempuri.org/IExecutionController/VoteUserResponse")]
        System.Threading.Tasks.Task<bool> VoteUserAsync(int id_group_child, VoteType voted, int id_approval_details, string denyComment, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/VoteUserForApprovalFromActivity", ReplyAction="http://tempuri.org/IExecutionController/VoteUserForApprovalFromActivityResponse")]
        bool VoteUserForApprovalFromActivity(int id_group_child, VoteType voted, int id_approval_details, string denyComment, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/VoteUserForApprovalFromActivity", ReplyAction="http://tempuri.org/IExecutionController/VoteUserForApprovalFromActivityResponse")]
        System.Threading.Tasks.Task<bool> VoteUserForApprovalFromActivityAsync(int id_group_child, VoteType voted, int id_approval_details, string denyComment, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/VoteApprovalWithValuesForIdleWorkflow", ReplyAction="http://tempuri.org/IExecutionController/VoteApprovalWithValuesForIdleWorkflowResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GroupChild))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GroupUserBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<GroupUserBase>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GroupContainer))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GroupTypeEnum))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GroupChildType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<GroupChild>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CScript>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CScript))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<GroupContainer>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CVariable>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CVariable))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<VariableAttribute>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VariableAttribute))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CFolder>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CFolder))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ADDomain))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalRole))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowTimestamp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowTimestampCheckout>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowTimestampCheckout))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowVersion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowDisplayName))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowCategory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowCategory>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowDisplayName>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowVersion>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowTimestamp>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ApprovalRole>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebserviceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WebserviceGroup>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebserviceGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WebserviceUser>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebserviceUser))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowParameter_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowParameter_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomControlType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DataSourceType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ParameterTestValue>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterTestValue))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowParameterGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CScriptFolder>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CScriptFolder))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CScriptVersion>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CScriptVersion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ExecutionAgentEndpoint>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExecutionAgentEndpoint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ADDomain>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ApprovalMapping>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalMapping))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Permission>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Permission))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WebserviceInstance>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CAgent>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CAgent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CAgentSetting>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CAgentSetting))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CClient>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CClientSetting>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CClientSetting))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ClientHelper))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductHelper))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(dCenterLicenseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CTenant>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CTenant))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SQLConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReportingSortColumn))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowReporting>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowReporting))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TopStat))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReportingData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowLog>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ActionParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TrackingItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<TrackingItemValue>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TrackingItemValue))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowParameterGroup>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowProfile))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowProfile>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomDirectoryEntry))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CustomDirectoryEntry>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Runtime_Group_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Runtime_Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Runtime_Binding_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Runtime_Binding_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Runtime_Type_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Runtime_Group_Security_Group_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Runtime_Group_Security_Group_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Group_Child_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Group_Child_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Group_Child_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Group_Child_Type_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Group_Child_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Role_User_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Role_User_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Role_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Role_Group_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Role_Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Role_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Role_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Timestamp_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Approval_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Approval_Detail_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Approval_Detail_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Vote_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vote_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Approval_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<GV_Timestamp_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GV_Timestamp_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GV_Variable_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<GV_Attribute_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GV_Attribute_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<GV_Group_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GV_Group_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Scripts_Timestamps_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scripts_Timestamps_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Script_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Script_Folder_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Script_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Script_Folder_Group_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Script_Folder_Group_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Script_Version_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Script_Version_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Script_Group_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Script_Group_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Checkout_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Checkout_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Group_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Log_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Log_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_Group_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_AD_DataSource_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_AD_DataSource_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Custom_Control_Type_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_Powershell_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_Powershell_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DataSource_Type_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_SQL_DataSource_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_SQL_DataSource_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_SSH_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_SSH_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_VMPicker_DataSource_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_VMPicker_DataSource_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_VMwareHostPicker_DataSource_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_VMwareHostPicker_DataSource_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_WMI_DataSource_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_WMI_DataSource_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_Config_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_Config_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_TestValue_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_TestValue_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_Value_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_Value_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Schedule_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Schedule_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scheduler_Daily_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scheduler_Hourly_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scheduler_Minutely_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scheduler_Monthly_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scheduler_Weekly_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scheduler_Yearly_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Schedule_Processing_Queue_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Schedule_Processing_Queue_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Timestamp_Active_Votes_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Timestamp_Active_Votes_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_User_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_User_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Version_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Display_Name_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Category_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Display_Name_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Version_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Timestamp_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Web_Service_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Web_Service_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Web_Service_Group_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Web_Service_Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Web_Service_User_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Web_Service_User_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Service_Portal_User_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Service_Portal_User_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Service_Portal_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Agent_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Agent_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Agent_Setting_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Agent_Setting_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Service_Portal_Feature_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Service_Portal_Feature_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Service_Portal_Group_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Service_Portal_Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Service_Portal_Setting_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Service_Portal_Setting_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Traffic_Log_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Traffic_Log_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Tracking_Item_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Tracking_Item_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Tracking_Item_Value_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Tracking_Item_Value_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Runtime_Type_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Sessions_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sessions_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Activity_Approval_Detail_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Service_Portal_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Log_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Log_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Profile_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WfChangesHistoryLog_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WfChangesHistoryLog_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<JavascriptVariable_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(JavascriptVariable_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Activity_Approval_Detail_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ApprovalLog>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<int, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<System.DateTime, int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<int, int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<bool, System.Collections.Generic.List<Activity_Approval_Detail_DTO>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<bool, System.Collections.Generic.List<System.Tuple<Activity_Approval_Detail_DTO, ParametersObject>>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RALVIDOR.Classes.Products.ComponentBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<RALVIDOR.Classes.Products.ComponentBase>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<RALVIDOR.Classes.Products.DesignPoolLibrary>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RALVIDOR.Classes.Products.DesignPoolLibrary))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Reflection.Assembly))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.IO.DirectoryInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.IO.FileSystemInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.IO.FileInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Constants.LicenseStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<RALVIDOR.Products.dCenter.FeaturePack>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RALVIDOR.Products.dCenter.FeaturePack))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Agents_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Agents_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Mapping_Tenant_Agent_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Mapping_Tenant_Agent_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tenant_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Mapping_Tenant_Database_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Mapping_Tenant_Database_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Database_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Provider_Type_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Database_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Mapping_Tenant_User_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Mapping_Tenant_User_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(User_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<User_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Tenant_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LoggingDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<VMItem>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VMItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<JSTreeModel>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(JSTreeModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(State))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SETTING))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.DirectoryServices.SearchScope))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.KeyValuePair<bool, int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.KeyValuePair<int, int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.KeyValuePair<bool, System.Collections.Generic.List<WorkflowLog>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, ParametersObject>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.KeyValuePair<string, ParametersObject>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, System.Tuple<string, string, bool>>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.KeyValuePair<string, System.Tuple<string, string, bool>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RALVIDOR.Exceptions.SerializableException))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<System.Tuple<string, string>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Tuple<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<System.Tuple<Activity_Approval_Detail_DTO, ParametersObject>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Tuple<Activity_Approval_Detail_DTO, ParametersObject>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Tuple<string, string, bool>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.X509Certificate2))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.X509Certificate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.StoreName))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.StoreLocation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VoteType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParametersObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalInfoParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalDetailsStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ApprovalVote>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalVote))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowStartParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RuntimeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowStartParameters>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ApprovalDetails>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowSchedule>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowSchedule))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<RuntimeBindingExtended>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RuntimeBindingExtended))]
        bool VoteApprovalWithValuesForIdleWorkflow(int idApprovalDetails, int userId, bool vote, string comment, int tenantId, object value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/VoteApprovalWithValuesForIdleWorkflow", ReplyAction="http://tempuri.org/IExecutionController/VoteApprovalWithValuesForIdleWorkflowResponse")]
        System.Threading.Tasks.Task<bool> VoteApprovalWithValuesForIdleWorkflowAsync(int idApprovalDetails, int userId, bool vote, string comment, int tenantId, object value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/CanVote", ReplyAction="http://tempuri.org/IExecutionController/CanVoteResponse")]
        bool CanVote(int id_group_child, int id_approval_details, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/CanVote", ReplyAction="http://tempuri.org/IExecutionController/CanVoteResponse")]
        System.Threading.Tasks.Task<bool> CanVoteAsync(int id_group_child, int id_approval_details, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/CanVoteForApprovalActivity", ReplyAction="http://tempuri.org/IExecutionController/CanVoteForApprovalActivityResponse")]
        bool CanVoteForApprovalActivity(int id_group_child, int id_approval_details, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/CanVoteForApprovalActivity", ReplyAction="http://tempuri.org/IExecutionController/CanVoteForApprovalActivityResponse")]
        System.Threading.Tasks.Task<bool> CanVoteForApprovalActivityAsync(int id_group_child, int id_approval_details, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/CheckApprovedWorkflows", ReplyAction="http://tempuri.org/IExecutionController/CheckApprovedWorkflowsResponse")]
        void CheckApprovedWorkflows(int id_approval_details, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/CheckApprovedWorkflows", ReplyAction="http://tempuri.org/IExecutionController/CheckApprovedWorkflowsResponse")]
        System.Threading.Tasks.Task CheckApprovedWorkflowsAsync(int id_approval_details, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/CheckActivityApprovedWorkflows", ReplyAction="http://tempuri.org/IExecutionController/CheckActivityApprovedWorkflowsResponse")]
        void CheckActivityApprovedWorkflows(int id_approval_details, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/CheckActivityApprovedWorkflows", ReplyAction="http://tempuri.org/IExecutionController/CheckActivityApprovedWorkflowsResponse")]
        System.Threading.Tasks.Task CheckActivityApprovedWorkflowsAsync(int id_approval_details, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetEndpointForGroup", ReplyAction="http://tempuri.org/IExecutionController/GetEndpointForGroupResponse")]
        Runtime_Binding_DTO GetEndpointForGroup(int id_group, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetEndpointForGroup", ReplyAction="http://tempuri.org/IExecutionController/GetEndpointForGroupResponse")]
        System.Threading.Tasks.Task<Runtime_Binding_DTO> GetEndpointForGroupAsync(int id_group, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsApprovalFromActivity", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsApprovalFromActivityResponse")]
        System.Collections.Generic.Dictionary<bool, System.Collections.Generic.List<Activity_Approval_Detail_DTO>> GetTimestampsApprovalFromActivity(int id_group_child, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsApprovalFromActivity", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsApprovalFromActivityResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<bool, System.Collections.Generic.List<Activity_Approval_Detail_DTO>>> GetTimestampsApprovalFromActivityAsync(int id_group_child, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsApprovalWithValues", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsApprovalWithValuesResponse")]
        System.Collections.Generic.Dictionary<bool, System.Collections.Generic.List<System.Tuple<Activity_Approval_Detail_DTO, ParametersObject>>> GetTimestampsApprovalWithValues(int id_group_child, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsApprovalWithValues", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsApprovalWithValuesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<bool, System.Collections.Generic.List<System.Tuple<Activity_Approval_Detail_DTO, ParametersObject>>>> GetTimestampsApprovalWithValuesAsync(int id_group_child, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetApprovalLogsByApId", ReplyAction="http://tempuri.org/IExecutionController/GetApprovalLogsByApIdResponse")]
        System.Collections.Generic.List<ApprovalLog> GetApprovalLogsByApId(int apId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetApprovalLogsByApId", ReplyAction="http://tempuri.org/IExecutionController/GetApprovalLogsByApIdResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalLog>> GetApprovalLogsByApIdAsync(int apId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetApprovalLogsByWfId", ReplyAction="http://tempuri.org/IExecutionController/GetApprovalLogsByWfIdResponse")]
        System.Collections.Generic.List<ApprovalLog> GetApprovalLogsByWfId(int wfId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetApprovalLogsByWfId", ReplyAction="http://tempuri.org/IExecutionController/GetApprovalLogsByWfIdResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalLog>> GetApprovalLogsByWfIdAsync(int wfId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetApprovalDetailsByWfid", ReplyAction="http://tempuri.org/IExecutionController/GetApprovalDetailsByWfidResponse")]
        System.Collections.Generic.List<ApprovalDetails> GetApprovalDetailsByWfid(int wfId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetApprovalDetailsByWfid", ReplyAction="http://tempuri.org/IExecutionController/GetApprovalDetailsByWfidResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalDetails>> GetApprovalDetailsByWfidAsync(int wfId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsApprovalWithValuesByGuid", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsApprovalWithValuesByGuidResponse")]
        ParametersObject GetTimestampsApprovalWithValuesByGuid(string guid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsApprovalWithValuesByGuid", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsApprovalWithValuesByGuidResponse")]
        System.Threading.Tasks.Task<ParametersObject> GetTimestampsApprovalWithValuesByGuidAsync(string guid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/RunWorkflow", ReplyAction="http://tempuri.org/IExecutionController/RunWorkflowResponse")]
        System.Collections.Generic.Dictionary<int, string> RunWorkflow(WorkflowStartParameters parameters, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/RunWorkflow", ReplyAction="http://tempuri.org/IExecutionController/RunWorkflowResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> RunWorkflowAsync(WorkflowStartParameters parameters, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/RunWorkflowWithLanguage", ReplyAction="http://tempuri.org/IExecutionController/RunWorkflowWithLanguageResponse")]
        System.Collections.Generic.Dictionary<int, string> RunWorkflowWithLanguage(WorkflowStartParameters parameters, int tenantId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/RunWorkflowWithLanguage", ReplyAction="http://tempuri.org/IExecutionController/RunWorkflowWithLanguageResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> RunWorkflowWithLanguageAsync(WorkflowStartParameters parameters, int tenantId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleWeeklyUpdate", ReplyAction="http://tempuri.org/IExecutionController/ScheduleWeeklyUpdateResponse")]
        bool ScheduleWeeklyUpdate(string repeatWeek, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string repM, string repT, string repW, string repTh, string repFr, string repSa, string repSu, string dailytspId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleWeeklyUpdate", ReplyAction="http://tempuri.org/IExecutionController/ScheduleWeeklyUpdateResponse")]
        System.Threading.Tasks.Task<bool> ScheduleWeeklyUpdateAsync(string repeatWeek, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string repM, string repT, string repW, string repTh, string repFr, string repSa, string repSu, string dailytspId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleHourlyUpdate", ReplyAction="http://tempuri.org/IExecutionController/ScheduleHourlyUpdateResponse")]
        bool ScheduleHourlyUpdate(string repeatHour, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleHourlyUpdate", ReplyAction="http://tempuri.org/IExecutionController/ScheduleHourlyUpdateResponse")]
        System.Threading.Tasks.Task<bool> ScheduleHourlyUpdateAsync(string repeatHour, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleMinutelyyUpdate", ReplyAction="http://tempuri.org/IExecutionController/ScheduleMinutelyyUpdateResponse")]
        bool ScheduleMinutelyyUpdate(string repeatMinute, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleMinutelyyUpdate", ReplyAction="http://tempuri.org/IExecutionController/ScheduleMinutelyyUpdateResponse")]
        System.Threading.Tasks.Task<bool> ScheduleMinutelyyUpdateAsync(string repeatMinute, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleDailyUpdate", ReplyAction="http://tempuri.org/IExecutionController/ScheduleDailyUpdateResponse")]
        bool ScheduleDailyUpdate(string repeatDay, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleDailyUpdate", ReplyAction="http://tempuri.org/IExecutionController/ScheduleDailyUpdateResponse")]
        System.Threading.Tasks.Task<bool> ScheduleDailyUpdateAsync(string repeatDay, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleYearlyUpdate", ReplyAction="http://tempuri.org/IExecutionController/ScheduleYearlyUpdateResponse")]
        bool ScheduleYearlyUpdate(string repeatYear, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleYearlyUpdate", ReplyAction="http://tempuri.org/IExecutionController/ScheduleYearlyUpdateResponse")]
        System.Threading.Tasks.Task<bool> ScheduleYearlyUpdateAsync(string repeatYear, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleWorkflow", ReplyAction="http://tempuri.org/IExecutionController/ScheduleWorkflowResponse")]
        int ScheduleWorkflow(WorkflowStartParameters parameters, System.DateTime startTimestamp, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleWorkflow", ReplyAction="http://tempuri.org/IExecutionController/ScheduleWorkflowResponse")]
        System.Threading.Tasks.Task<int> ScheduleWorkflowAsync(WorkflowStartParameters parameters, System.DateTime startTimestamp, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetScheduledWFUser", ReplyAction="http://tempuri.org/IExecutionController/SetScheduledWFUserResponse")]
        bool SetScheduledWFUser(int schedId, bool onlyUser, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetScheduledWFUser", ReplyAction="http://tempuri.org/IExecutionController/SetScheduledWFUserResponse")]
        System.Threading.Tasks.Task<bool> SetScheduledWFUserAsync(int schedId, bool onlyUser, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetScheduledFallback", ReplyAction="http://tempuri.org/IExecutionController/SetScheduledFallbackResponse")]
        bool SetScheduledFallback(int schedId, bool fallback, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetScheduledFallback", ReplyAction="http://tempuri.org/IExecutionController/SetScheduledFallbackResponse")]
        System.Threading.Tasks.Task<bool> SetScheduledFallbackAsync(int schedId, bool fallback, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/UpdateTenantsList", ReplyAction="http://tempuri.org/IExecutionController/UpdateTenantsListResponse")]
        void UpdateTenantsList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/UpdateTenantsList", ReplyAction="http://tempuri.org/IExecutionController/UpdateTenantsListResponse")]
        System.Threading.Tasks.Task UpdateTenantsListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTenants", ReplyAction="http://tempuri.org/IExecutionController/GetTenantsResponse")]
        System.Collections.Generic.Dictionary<int, string> GetTenants();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTenants", ReplyAction="http://tempuri.org/IExecutionController/GetTenantsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> GetTenantsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/LoadAndCompleteInstance", ReplyAction="http://tempuri.org/IExecutionController/LoadAndCompleteInstanceResponse")]
        void LoadAndCompleteInstance(string wfguid, int wfID, int idGroupChild, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/LoadAndCompleteInstance", ReplyAction="http://tempuri.org/IExecutionController/LoadAndCompleteInstanceResponse")]
        System.Threading.Tasks.Task LoadAndCompleteInstanceAsync(string wfguid, int wfID, int idGroupChild, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleMonthlyUpdate", ReplyAction="http://tempuri.org/IExecutionController/ScheduleMonthlyUpdateResponse")]
        bool ScheduleMonthlyUpdate(string repeatMonth, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ScheduleMonthlyUpdate", ReplyAction="http://tempuri.org/IExecutionController/ScheduleMonthlyUpdateResponse")]
        System.Threading.Tasks.Task<bool> ScheduleMonthlyUpdateAsync(string repeatMonth, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/StopApproval", ReplyAction="http://tempuri.org/IExecutionController/StopApprovalResponse")]
        bool StopApproval(int details, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/StopApproval", ReplyAction="http://tempuri.org/IExecutionController/StopApprovalResponse")]
        System.Threading.Tasks.Task<bool> StopApprovalAsync(int details, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/StopApprovalFromActivity", ReplyAction="http://tempuri.org/IExecutionController/StopApprovalFromActivityResponse")]
        bool StopApprovalFromActivity(int details_ID, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/StopApprovalFromActivity", ReplyAction="http://tempuri.org/IExecutionController/StopApprovalFromActivityResponse")]
        System.Threading.Tasks.Task<bool> StopApprovalFromActivityAsync(int details_ID, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/StopRunning", ReplyAction="http://tempuri.org/IExecutionController/StopRunningResponse")]
        bool StopRunning(string guid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/StopRunning", ReplyAction="http://tempuri.org/IExecutionController/StopRunningResponse")]
        System.Threading.Tasks.Task<bool> StopRunningAsync(string guid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/StopScheduled", ReplyAction="http://tempuri.org/IExecutionController/StopScheduledResponse")]
        bool StopScheduled(int id, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/StopScheduled", ReplyAction="http://tempuri.org/IExecutionController/StopScheduledResponse")]
        System.Threading.Tasks.Task<bool> StopScheduledAsync(int id, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetWorkflowsTimestampsByDisplayNameID", ReplyAction="http://tempuri.org/IExecutionController/GetWorkflowsTimestampsByDisplayNameIDResponse" +
            "")]
        System.Collections.Generic.List<WorkflowTimestamp> GetWorkflowsTimestampsByDisplayNameID(int displayNameId, bool isDefault, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetWorkflowsTimestampsByDisplayNameID", ReplyAction="http://tempuri.org/IExecutionController/GetWorkflowsTimestampsByDisplayNameIDResponse" +
            "")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetWorkflowsTimestampsByDisplayNameIDAsync(int displayNameId, bool isDefault, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsApproval", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsApprovalResponse")]
        System.Collections.Generic.List<ApprovalDetails> GetTimestampsApproval(int id_group_child, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsApproval", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsApprovalResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalDetails>> GetTimestampsApprovalAsync(int id_group_child, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsScheduled", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsScheduledResponse")]
        System.Collections.Generic.List<WorkflowStartParameters> GetTimestampsScheduled(int id_group_child, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsScheduled", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsScheduledResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowStartParameters>> GetTimestampsScheduledAsync(int id_group_child, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsScheduledAll", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsScheduledAllResponse")]
        System.Collections.Generic.List<WorkflowStartParameters> GetTimestampsScheduledAll(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsScheduledAll", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsScheduledAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowStartParameters>> GetTimestampsScheduledAllAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetLastRepetitiveScheduled", ReplyAction="http://tempuri.org/IExecutionController/GetLastRepetitiveScheduledResponse")]
        int GetLastRepetitiveScheduled(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetLastRepetitiveScheduled", ReplyAction="http://tempuri.org/IExecutionController/GetLastRepetitiveScheduledResponse")]
        System.Threading.Tasks.Task<int> GetLastRepetitiveScheduledAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetLinuxPerformanceScoreByEndpoint", ReplyAction="http://tempuri.org/IExecutionController/GetLinuxPerformanceScoreByEndpointResponse")]
        float GetLinuxPerformanceScoreByEndpoint(string endpoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetLinuxPerformanceScoreByEndpoint", ReplyAction="http://tempuri.org/IExecutionController/GetLinuxPerformanceScoreByEndpointResponse")]
        System.Threading.Tasks.Task<float> GetLinuxPerformanceScoreByEndpointAsync(string endpoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetLanguageType", ReplyAction="http://tempuri.org/IExecutionController/SetLanguageTypeResponse")]
        void SetLanguageType(string languageType, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetLanguageType", ReplyAction="http://tempuri.org/IExecutionController/SetLanguageTypeResponse")]
        System.Threading.Tasks.Task SetLanguageTypeAsync(string languageType, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetLanguageType", ReplyAction="http://tempuri.org/IExecutionController/GetLanguageTypeResponse")]
        string GetLanguageType(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetLanguageType", ReplyAction="http://tempuri.org/IExecutionController/GetLanguageTypeResponse")]
        System.Threading.Tasks.Task<string> GetLanguageTypeAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetRepetitiveTimestampsScheduledAll", ReplyAction="http://tempuri.org/IExecutionController/GetRepetitiveTimestampsScheduledAllResponse")]
        System.Collections.Generic.List<WorkflowSchedule> GetRepetitiveTimestampsScheduledAll(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetRepetitiveTimestampsScheduledAll", ReplyAction="http://tempuri.org/IExecutionController/GetRepetitiveTimestampsScheduledAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowSchedule>> GetRepetitiveTimestampsScheduledAllAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetScheduledWFUser", ReplyAction="http://tempuri.org/IExecutionController/GetScheduledWFUserResponse")]
        bool GetScheduledWFUser(int schedId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetScheduledWFUser", ReplyAction="http://tempuri.org/IExecutionController/GetScheduledWFUserResponse")]
        System.Threading.Tasks.Task<bool> GetScheduledWFUserAsync(int schedId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetScheduledFallback", ReplyAction="http://tempuri.org/IExecutionController/GetScheduledFallbackResponse")]
        bool GetScheduledFallback(int schedId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetScheduledFallback", ReplyAction="http://tempuri.org/IExecutionController/GetScheduledFallbackResponse")]
        System.Threading.Tasks.Task<bool> GetScheduledFallbackAsync(int schedId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetLDAPValue", ReplyAction="http://tempuri.org/IExecutionController/GetLDAPValueResponse")]
        ADDomain GetLDAPValue(string domain, int tenantID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetLDAPValue", ReplyAction="http://tempuri.org/IExecutionController/GetLDAPValueResponse")]
        System.Threading.Tasks.Task<ADDomain> GetLDAPValueAsync(string domain, int tenantID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsRunning", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsRunningResponse")]
        System.Collections.Generic.List<WorkflowStartParameters> GetTimestampsRunning(int id_group_child, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsRunning", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsRunningResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowStartParameters>> GetTimestampsRunningAsync(int id_group_child, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ChangeWaitingParameters", ReplyAction="http://tempuri.org/IExecutionController/ChangeWaitingParametersResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GroupChild))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GroupUserBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<GroupUserBase>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GroupContainer))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GroupTypeEnum))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GroupChildType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<GroupChild>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CScript>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CScript))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<GroupContainer>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CVariable>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CVariable))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<VariableAttribute>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VariableAttribute))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CFolder>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CFolder))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ADDomain))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalRole))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowTimestamp))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowTimestampCheckout>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowTimestampCheckout))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowVersion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowDisplayName))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowCategory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowCategory>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowDisplayName>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowVersion>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowTimestamp>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ApprovalRole>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebserviceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WebserviceGroup>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebserviceGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WebserviceUser>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebserviceUser))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowParameter_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowParameter_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomControlType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DataSourceType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ParameterTestValue>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterTestValue))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowParameterGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CScriptFolder>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CScriptFolder))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CScriptVersion>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CScriptVersion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ExecutionAgentEndpoint>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExecutionAgentEndpoint))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ADDomain>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ApprovalMapping>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalMapping))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Permission>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Permission))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WebserviceInstance>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CAgent>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CAgent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CAgentSetting>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CAgentSetting))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CClient>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CClient))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CClientSetting>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CClientSetting))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ClientHelper))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductHelper))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(dCenterLicenseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CTenant>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CTenant))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SQLConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReportingSortColumn))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowReporting>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowReporting))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TopStat))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReportingData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowLog>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ActionParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TrackingItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<TrackingItemValue>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TrackingItemValue))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowParameterGroup>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowProfile))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowProfile>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomDirectoryEntry))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<CustomDirectoryEntry>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Runtime_Group_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Runtime_Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Runtime_Binding_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Runtime_Binding_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Runtime_Type_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Runtime_Group_Security_Group_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Runtime_Group_Security_Group_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Group_Child_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Group_Child_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Group_Child_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Group_Child_Type_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Group_Child_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Role_User_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Role_User_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Role_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Role_Group_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Role_Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Role_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Role_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Timestamp_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Approval_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Approval_Detail_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Approval_Detail_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Vote_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vote_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Approval_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<GV_Timestamp_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GV_Timestamp_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GV_Variable_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<GV_Attribute_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GV_Attribute_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<GV_Group_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GV_Group_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Scripts_Timestamps_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scripts_Timestamps_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Script_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Script_Folder_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Script_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Script_Folder_Group_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Script_Folder_Group_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Script_Version_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Script_Version_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Script_Group_Mapping_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Script_Group_Mapping_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Checkout_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Checkout_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Group_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Log_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Log_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_Group_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_AD_DataSource_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_AD_DataSource_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Custom_Control_Type_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_Powershell_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_Powershell_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DataSource_Type_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_SQL_DataSource_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_SQL_DataSource_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_SSH_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_SSH_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_VMPicker_DataSource_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_VMPicker_DataSource_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_VMwareHostPicker_DataSource_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_VMwareHostPicker_DataSource_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_WMI_DataSource_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_WMI_DataSource_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_Config_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_Config_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_TestValue_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_TestValue_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Parameter_Value_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Parameter_Value_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Schedule_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Schedule_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scheduler_Daily_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scheduler_Hourly_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scheduler_Minutely_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scheduler_Monthly_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scheduler_Weekly_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Scheduler_Yearly_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Schedule_Processing_Queue_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Schedule_Processing_Queue_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Timestamp_Active_Votes_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Timestamp_Active_Votes_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_User_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_User_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Version_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Display_Name_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Category_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Display_Name_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Version_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Timestamp_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Web_Service_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Web_Service_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Web_Service_Group_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Web_Service_Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Web_Service_User_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Web_Service_User_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Service_Portal_User_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Service_Portal_User_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Service_Portal_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Agent_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Agent_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Agent_Setting_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Agent_Setting_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Service_Portal_Feature_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Service_Portal_Feature_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Service_Portal_Group_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Service_Portal_Group_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Service_Portal_Setting_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Service_Portal_Setting_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Traffic_Log_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Traffic_Log_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Tracking_Item_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Tracking_Item_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WF_Tracking_Item_Value_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Tracking_Item_Value_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Runtime_Type_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Sessions_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Sessions_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Activity_Approval_Detail_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Service_Portal_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Log_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Log_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WF_Profile_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WfChangesHistoryLog_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WfChangesHistoryLog_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<JavascriptVariable_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(JavascriptVariable_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Activity_Approval_Detail_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ApprovalLog>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<int, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<System.DateTime, int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<int, int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<bool, System.Collections.Generic.List<Activity_Approval_Detail_DTO>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<bool, System.Collections.Generic.List<System.Tuple<Activity_Approval_Detail_DTO, ParametersObject>>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RALVIDOR.Classes.Products.ComponentBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<RALVIDOR.Classes.Products.ComponentBase>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<RALVIDOR.Classes.Products.DesignPoolLibrary>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RALVIDOR.Classes.Products.DesignPoolLibrary))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Reflection.Assembly))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.IO.DirectoryInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.IO.FileSystemInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.IO.FileInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Constants.LicenseStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<RALVIDOR.Products.dCenter.FeaturePack>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RALVIDOR.Products.dCenter.FeaturePack))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Agents_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Agents_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Mapping_Tenant_Agent_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Mapping_Tenant_Agent_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tenant_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Mapping_Tenant_Database_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Mapping_Tenant_Database_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Database_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Provider_Type_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Database_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Mapping_Tenant_User_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Mapping_Tenant_User_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(User_DTO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<User_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<Tenant_DTO>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LoggingDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<VMItem>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VMItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<JSTreeModel>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(JSTreeModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(State))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SETTING))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.DirectoryServices.SearchScope))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.KeyValuePair<bool, int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.KeyValuePair<int, int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.KeyValuePair<bool, System.Collections.Generic.List<WorkflowLog>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, ParametersObject>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.KeyValuePair<string, ParametersObject>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, System.Tuple<string, string, bool>>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.KeyValuePair<string, System.Tuple<string, string, bool>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RALVIDOR.Exceptions.SerializableException))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<System.Tuple<string, string>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Tuple<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<System.Tuple<Activity_Approval_Detail_DTO, ParametersObject>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Tuple<Activity_Approval_Detail_DTO, ParametersObject>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Tuple<string, string, bool>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.X509Certificate2))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.X509Certificate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.StoreName))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.StoreLocation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VoteType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParametersObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalInfoParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalDetailsStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ApprovalVote>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalVote))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowStartParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RuntimeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowStartParameters>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ApprovalDetails>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ApprovalDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<WorkflowSchedule>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkflowSchedule))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<RuntimeBindingExtended>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RuntimeBindingExtended))]
        bool ChangeWaitingParameters(string WorkflowGUID, int tenantId, object value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ChangeWaitingParameters", ReplyAction="http://tempuri.org/IExecutionController/ChangeWaitingParametersResponse")]
        System.Threading.Tasks.Task<bool> ChangeWaitingParametersAsync(string WorkflowGUID, int tenantId, object value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/UpdateWaitForInputParameters", ReplyAction="http://tempuri.org/IExecutionController/UpdateWaitForInputParametersResponse")]
        void UpdateWaitForInputParameters(byte[] serializedParams, string guid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/UpdateWaitForInputParameters", ReplyAction="http://tempuri.org/IExecutionController/UpdateWaitForInputParametersResponse")]
        System.Threading.Tasks.Task UpdateWaitForInputParametersAsync(byte[] serializedParams, string guid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsRunningForAll", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsRunningForAllResponse")]
        System.Collections.Generic.List<WorkflowStartParameters> GetTimestampsRunningForAll(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetTimestampsRunningForAll", ReplyAction="http://tempuri.org/IExecutionController/GetTimestampsRunningForAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowStartParameters>> GetTimestampsRunningForAllAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ChangeNotifiedByMailStatus", ReplyAction="http://tempuri.org/IExecutionController/ChangeNotifiedByMailStatusResponse")]
        bool ChangeNotifiedByMailStatus(string wfGuid, bool status, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ChangeNotifiedByMailStatus", ReplyAction="http://tempuri.org/IExecutionController/ChangeNotifiedByMailStatusResponse")]
        System.Threading.Tasks.Task<bool> ChangeNotifiedByMailStatusAsync(string wfGuid, bool status, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetNotifiedByMailForExpiredStatus", ReplyAction="http://tempuri.org/IExecutionController/GetNotifiedByMailForExpiredStatusResponse")]
        bool GetNotifiedByMailForExpiredStatus(string wfGuid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetNotifiedByMailForExpiredStatus", ReplyAction="http://tempuri.org/IExecutionController/GetNotifiedByMailForExpiredStatusResponse")]
        System.Threading.Tasks.Task<bool> GetNotifiedByMailForExpiredStatusAsync(string wfGuid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ChangeNotifiedByMailForExpiredStatus", ReplyAction="http://tempuri.org/IExecutionController/ChangeNotifiedByMailForExpiredStatusResponse")]
        bool ChangeNotifiedByMailForExpiredStatus(string wfGuid, bool status, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/ChangeNotifiedByMailForExpiredStatus", ReplyAction="http://tempuri.org/IExecutionController/ChangeNotifiedByMailForExpiredStatusResponse")]
        System.Threading.Tasks.Task<bool> ChangeNotifiedByMailForExpiredStatusAsync(string wfGuid, bool status, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetWaitingForMoreInputParameters", ReplyAction="http://tempuri.org/IExecutionController/GetWaitingForMoreInputParametersResponse")]
        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, ParametersObject>> GetWaitingForMoreInputParameters(int id_group_child, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetWaitingForMoreInputParameters", ReplyAction="http://tempuri.org/IExecutionController/GetWaitingForMoreInputParametersResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, ParametersObject>>> GetWaitingForMoreInputParametersAsync(int id_group_child, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetWaitingForMoreInputParametersForAll", ReplyAction="http://tempuri.org/IExecutionController/GetWaitingForMoreInputParametersForAllResponse")]
        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, ParametersObject>> GetWaitingForMoreInputParametersForAll(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetWaitingForMoreInputParametersForAll", ReplyAction="http://tempuri.org/IExecutionController/GetWaitingForMoreInputParametersForAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, ParametersObject>>> GetWaitingForMoreInputParametersForAllAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetWaitForModeInputStartedByParameter", ReplyAction="http://tempuri.org/IExecutionController/SetWaitForModeInputStartedByParameterResponse")]
        bool SetWaitForModeInputStartedByParameter(string WorkflowGUID, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetWaitForModeInputStartedByParameter", ReplyAction="http://tempuri.org/IExecutionController/SetWaitForModeInputStartedByParameterResponse")]
        System.Threading.Tasks.Task<bool> SetWaitForModeInputStartedByParameterAsync(string WorkflowGUID, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetAllActivityApprovalDetails", ReplyAction="http://tempuri.org/IExecutionController/GetAllActivityApprovalDetailsResponse")]
        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, System.Tuple<string, string, bool>>> GetAllActivityApprovalDetails(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetAllActivityApprovalDetails", ReplyAction="http://tempuri.org/IExecutionController/GetAllActivityApprovalDetailsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, System.Tuple<string, string, bool>>>> GetAllActivityApprovalDetailsAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/PrepareActivityApprovalProcess", ReplyAction="http://tempuri.org/IExecutionController/PrepareActivityApprovalProcessResponse")]
        bool PrepareActivityApprovalProcess(string wfGuid, string selectedRole, int days, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/PrepareActivityApprovalProcess", ReplyAction="http://tempuri.org/IExecutionController/PrepareActivityApprovalProcessResponse")]
        System.Threading.Tasks.Task<bool> PrepareActivityApprovalProcessAsync(string wfGuid, string selectedRole, int days, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetUsersForApprovalWithValues", ReplyAction="http://tempuri.org/IExecutionController/GetUsersForApprovalWithValuesResponse")]
        System.Collections.Generic.List<string> GetUsersForApprovalWithValues(int apId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetUsersForApprovalWithValues", ReplyAction="http://tempuri.org/IExecutionController/GetUsersForApprovalWithValuesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetUsersForApprovalWithValuesAsync(int apId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/PrepareApprovalWithValuesProcess", ReplyAction="http://tempuri.org/IExecutionController/PrepareApprovalWithValuesProcessResponse")]
        bool PrepareApprovalWithValuesProcess(string wfGuid, int activityApprovalRole, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/PrepareApprovalWithValuesProcess", ReplyAction="http://tempuri.org/IExecutionController/PrepareApprovalWithValuesProcessResponse")]
        System.Threading.Tasks.Task<bool> PrepareApprovalWithValuesProcessAsync(string wfGuid, int activityApprovalRole, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetApprovalLogsByWfGuid", ReplyAction="http://tempuri.org/IExecutionController/GetApprovalLogsByWfGuidResponse")]
        System.Collections.Generic.List<ApprovalLog> GetApprovalLogsByWfGuid(string wfGuid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetApprovalLogsByWfGuid", ReplyAction="http://tempuri.org/IExecutionController/GetApprovalLogsByWfGuidResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalLog>> GetApprovalLogsByWfGuidAsync(string wfGuid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetRuntimes", ReplyAction="http://tempuri.org/IExecutionController/GetRuntimesResponse")]
        System.Collections.Generic.List<RuntimeBindingExtended> GetRuntimes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetRuntimes", ReplyAction="http://tempuri.org/IExecutionController/GetRuntimesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RuntimeBindingExtended>> GetRuntimesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetReportingData", ReplyAction="http://tempuri.org/IExecutionController/GetReportingDataResponse")]
        ReportingData GetReportingData(string workflowGuid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetReportingData", ReplyAction="http://tempuri.org/IExecutionController/GetReportingDataResponse")]
        System.Threading.Tasks.Task<ReportingData> GetReportingDataAsync(string workflowGuid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetWorkflowTimestamp", ReplyAction="http://tempuri.org/IExecutionController/GetWorkflowTimestampResponse")]
        WorkflowTimestamp GetWorkflowTimestamp(int workflowID, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetWorkflowTimestamp", ReplyAction="http://tempuri.org/IExecutionController/GetWorkflowTimestampResponse")]
        System.Threading.Tasks.Task<WorkflowTimestamp> GetWorkflowTimestampAsync(int workflowID, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetSettingValue", ReplyAction="http://tempuri.org/IExecutionController/GetSettingValueResponse")]
        string GetSettingValue(SETTING settingName, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/GetSettingValue", ReplyAction="http://tempuri.org/IExecutionController/GetSettingValueResponse")]
        System.Threading.Tasks.Task<string> GetSettingValueAsync(SETTING settingName, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetSettingValue", ReplyAction="http://tempuri.org/IExecutionController/SetSettingValueResponse")]
        bool SetSettingValue(SETTING settingName, string settingValue, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExecutionController/SetSettingValue", ReplyAction="http://tempuri.org/IExecutionController/SetSettingValueResponse")]
        System.Threading.Tasks.Task<bool> SetSettingValueAsync(SETTING settingName, string settingValue, int tenantId);
    }
}
