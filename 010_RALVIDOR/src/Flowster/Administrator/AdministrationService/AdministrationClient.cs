namespace RALVIDOR.Flowster.Administrator.AdministrationService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AdministrationClient : System.ServiceModel.ClientBase<IAdministration>, IAdministration {
        public AdministrationClient() {
        }
        
        public AdministrationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AdministrationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AdministrationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AdministrationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        #region Do not Edit
        
        public RALVIDOR.Flowster.Administrator.AdministrationService.CScript GetScript(int id, int tenantId, string token) {
            return base.Channel.GetScript(id, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<RALVIDOR.Flowster.Administrator.AdministrationService.CScript> GetScriptAsync(int id, int tenantId, string token) {
            return base.Channel.GetScriptAsync(id, tenantId, token);
        }
        
        public int AddVersion(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token) {
            return base.Channel.AddVersion(version, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> AddVersionAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token) {
            return base.Channel.AddVersionAsync(version, tenantId, token);
        }
        
        public bool DeleteVersion(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token) {
            return base.Channel.DeleteVersion(version, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteVersionAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token) {
            return base.Channel.DeleteVersionAsync(version, tenantId, token);
        }
        
        public bool VersionExists(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token) {
            return base.Channel.VersionExists(version, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> VersionExistsAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token) {
            return base.Channel.VersionExistsAsync(version, tenantId, token);
        }
        
        public bool ToogleScriptActive(RALVIDOR.Flowster.Administrator.AdministrationService.CScript script, int tenantId, string token) {
            return base.Channel.ToogleScriptActive(script, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> ToogleScriptActiveAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScript script, int tenantId, string token) {
            return base.Channel.ToogleScriptActiveAsync(script, tenantId, token);
        }
        
        public bool EditScriptVersion(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token) {
            return base.Channel.EditScriptVersion(version, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditScriptVersionAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token) {
            return base.Channel.EditScriptVersionAsync(version, tenantId, token);
        }
        
        public bool EditScript(RALVIDOR.Flowster.Administrator.AdministrationService.CScript script, int tenantId, string token) {
            return base.Channel.EditScript(script, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditScriptAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScript script, int tenantId, string token) {
            return base.Channel.EditScriptAsync(script, tenantId, token);
        }
        
        public bool DeleteScript(RALVIDOR.Flowster.Administrator.AdministrationService.CScript script, int tenantId, string token) {
            return base.Channel.DeleteScript(script, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteScriptAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScript script, int tenantId, string token) {
            return base.Channel.DeleteScriptAsync(script, tenantId, token);
        }
        
        public bool DeleteScriptFolder(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptFolder folder, int tenantId, string token) {
            return base.Channel.DeleteScriptFolder(folder, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteScriptFolderAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptFolder folder, int tenantId, string token) {
            return base.Channel.DeleteScriptFolderAsync(folder, tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript> getAllScripts(int tenantId, string token) {
            return base.Channel.getAllScripts(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript>> getAllScriptsAsync(int tenantId, string token) {
            return base.Channel.getAllScriptsAsync(tenantId, token);
        }
        
        public bool IsScriptUsedByTimestamp(int scriptID, int tenantId, string token, System.Nullable<int> timestampID) {
            return base.Channel.IsScriptUsedByTimestamp(scriptID, tenantId, token, timestampID);
        }
        
        public System.Threading.Tasks.Task<bool> IsScriptUsedByTimestampAsync(int scriptID, int tenantId, string token, System.Nullable<int> timestampID) {
            return base.Channel.IsScriptUsedByTimestampAsync(scriptID, tenantId, token, timestampID);
        }
        
        public bool AddScriptTimestampMapping(int scriptID, int timestampID, int tenantId, string token) {
            return base.Channel.AddScriptTimestampMapping(scriptID, timestampID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> AddScriptTimestampMappingAsync(int scriptID, int timestampID, int tenantId, string token) {
            return base.Channel.AddScriptTimestampMappingAsync(scriptID, timestampID, tenantId, token);
        }
        
        public bool DeleteScriptTimestampMapping(int scriptID, int timestampID, int tenantId, string token) {
            return base.Channel.DeleteScriptTimestampMapping(scriptID, timestampID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteScriptTimestampMappingAsync(int scriptID, int timestampID, int tenantId, string token) {
            return base.Channel.DeleteScriptTimestampMappingAsync(scriptID, timestampID, tenantId, token);
        }
        
        public bool DeleteAllScriptsForTimestamp(int timestampID, int tenantId, string token) {
            return base.Channel.DeleteAllScriptsForTimestamp(timestampID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteAllScriptsForTimestampAsync(int timestampID, int tenantId, string token) {
            return base.Channel.DeleteAllScriptsForTimestampAsync(timestampID, tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript> GetAllScriptsForTimestamp(int timestampID, int tenantId, string token) {
            return base.Channel.GetAllScriptsForTimestamp(timestampID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript>> GetAllScriptsForTimestampAsync(int timestampID, int tenantId, string token) {
            return base.Channel.GetAllScriptsForTimestampAsync(timestampID, tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript> GetMatchingScripts(System.Collections.Generic.List<string> matchingNames, int tenantId, string token) {
            return base.Channel.GetMatchingScripts(matchingNames, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript>> GetMatchingScriptsAsync(System.Collections.Generic.List<string> matchingNames, int tenantId, string token) {
            return base.Channel.GetMatchingScriptsAsync(matchingNames, tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript> getScriptsForUser(System.Collections.Generic.List<int> assignedGroupsIDs, int tenantId, string token) {
            return base.Channel.getScriptsForUser(assignedGroupsIDs, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript>> getScriptsForUserAsync(System.Collections.Generic.List<int> assignedGroupsIDs, int tenantId, string token) {
            return base.Channel.getScriptsForUserAsync(assignedGroupsIDs, tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScriptFolder> getScriptFolderForUser(System.Collections.Generic.List<int> assignedGroupsIDs, int tenantId, string token) {
            return base.Channel.getScriptFolderForUser(assignedGroupsIDs, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScriptFolder>> getScriptFolderForUserAsync(System.Collections.Generic.List<int> assignedGroupsIDs, int tenantId, string token) {
            return base.Channel.getScriptFolderForUserAsync(assignedGroupsIDs, tenantId, token);
        }
        
        public System.Collections.Generic.List<ExecutionAgentEndpoint> GetEndpointsData(int tenantId, string token) {
            return base.Channel.GetEndpointsData(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ExecutionAgentEndpoint>> GetEndpointsDataAsync(int tenantId, string token) {
            return base.Channel.GetEndpointsDataAsync(tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Runtime_Group_DTO> GetRuntimeGroupsClass(int tenantId, string token) {
            return base.Channel.GetRuntimeGroupsClass(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Runtime_Group_DTO>> GetRuntimeGroupsClassAsync(int tenantId, string token) {
            return base.Channel.GetRuntimeGroupsClassAsync(tenantId, token);
        }
        
        public bool AddRuntimeGroup(string groupName, System.Nullable<bool> type, string loggedUser, string domain, int tenantId, string token) {
            return base.Channel.AddRuntimeGroup(groupName, type, loggedUser, domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> AddRuntimeGroupAsync(string groupName, System.Nullable<bool> type, string loggedUser, string domain, int tenantId, string token) {
            return base.Channel.AddRuntimeGroupAsync(groupName, type, loggedUser, domain, tenantId, token);
        }
        
        public bool EditRuntimeGroup(int grpID, string groupName, System.Nullable<bool> type, int tenantId, string token) {
            return base.Channel.EditRuntimeGroup(grpID, groupName, type, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditRuntimeGroupAsync(int grpID, string groupName, System.Nullable<bool> type, int tenantId, string token) {
            return base.Channel.EditRuntimeGroupAsync(grpID, groupName, type, tenantId, token);
        }
        
        public bool DeleteRuntimeGroup(int grpID, int tenantId, string token) {
            return base.Channel.DeleteRuntimeGroup(grpID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteRuntimeGroupAsync(int grpID, int tenantId, string token) {
            return base.Channel.DeleteRuntimeGroupAsync(grpID, tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Runtime_Type_DTO> GetRuntimeTypesClass(int tenantId, string token) {
            return base.Channel.GetRuntimeTypesClass(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Runtime_Type_DTO>> GetRuntimeTypesClassAsync(int tenantId, string token) {
            return base.Channel.GetRuntimeTypesClassAsync(tenantId, token);
        }
        
        public bool SaveEndpointChanges(System.Collections.Generic.List<ExecutionAgentEndpoint> endpointsList, int tenantId, string token) {
            return base.Channel.SaveEndpointChanges(endpointsList, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SaveEndpointChangesAsync(System.Collections.Generic.List<ExecutionAgentEndpoint> endpointsList, int tenantId, string token) {
            return base.Channel.SaveEndpointChangesAsync(endpointsList, tenantId, token);
        }
        
        public bool AddNewEndpoint(RALVIDOR.Flowster.Administrator.AdministrationService.Runtime_Binding_DTO endpoint, int tenantId, string token) {
            return base.Channel.AddNewEndpoint(endpoint, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> AddNewEndpointAsync(RALVIDOR.Flowster.Administrator.AdministrationService.Runtime_Binding_DTO endpoint, int tenantId, string token) {
            return base.Channel.AddNewEndpointAsync(endpoint, tenantId, token);
        }
        
        public bool EditEndpoint(ExecutionAgentEndpoint endpoint, int tenantId, string token) {
            return base.Channel.EditEndpoint(endpoint, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditEndpointAsync(ExecutionAgentEndpoint endpoint, int tenantId, string token) {
            return base.Channel.EditEndpointAsync(endpoint, tenantId, token);
        }
        
        public bool DeleteEndpoint(int endpointID, int tenantId, string token) {
            return base.Channel.DeleteEndpoint(endpointID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteEndpointAsync(int endpointID, int tenantId, string token) {
            return base.Channel.DeleteEndpointAsync(endpointID, tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain> GetADDomains(int tenantId, string token, bool skipDomainController) {
            return base.Channel.GetADDomains(tenantId, token, skipDomainController);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain>> GetADDomainsAsync(int tenantId, string token, bool skipDomainController) {
            return base.Channel.GetADDomainsAsync(tenantId, token, skipDomainController);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain> GetFullADDomains(int tenantId, string token) {
            return base.Channel.GetFullADDomains(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain>> GetFullADDomainsAsync(int tenantId, string token) {
            return base.Channel.GetFullADDomainsAsync(tenantId, token);
        }
        
        public bool AddDomain(RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain domain, int tenantId, string token) {
            return base.Channel.AddDomain(domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> AddDomainAsync(RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain domain, int tenantId, string token) {
            return base.Channel.AddDomainAsync(domain, tenantId, token);
        }
        
        public bool CheckUserDomainUsed(string domain, int tenantId, string token) {
            return base.Channel.CheckUserDomainUsed(domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CheckUserDomainUsedAsync(string domain, int tenantId, string token) {
            return base.Channel.CheckUserDomainUsedAsync(domain, tenantId, token);
        }
        
        public bool DeleteDomain(RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain domain, int tenantId, string token) {
            return base.Channel.DeleteDomain(domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteDomainAsync(RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain domain, int tenantId, string token) {
            return base.Channel.DeleteDomainAsync(domain, tenantId, token);
        }
        
        public bool EditDomain(RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain domain, int tenantId, string token) {
            return base.Channel.EditDomain(domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditDomainAsync(RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain domain, int tenantId, string token) {
            return base.Channel.EditDomainAsync(domain, tenantId, token);
        }
        
        public int StartSession(string username, string machinename, string type, int tenantId, string token) {
            return base.Channel.StartSession(username, machinename, type, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> StartSessionAsync(string username, string machinename, string type, int tenantId, string token) {
            return base.Channel.StartSessionAsync(username, machinename, type, tenantId, token);
        }
        
        public bool EndSession(int sessionID, int tenantId, string token) {
            return base.Channel.EndSession(sessionID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EndSessionAsync(int sessionID, int tenantId, string token) {
            return base.Channel.EndSessionAsync(sessionID, tenantId, token);
        }
        
        public bool CloseNonActiveSessions(int tenantId, string token) {
            return base.Channel.CloseNonActiveSessions(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CloseNonActiveSessionsAsync(int tenantId, string token) {
            return base.Channel.CloseNonActiveSessionsAsync(tenantId, token);
        }
        
        public bool UpdateLastActive(int sessionId, int tenantId, string token) {
            return base.Channel.UpdateLastActive(sessionId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateLastActiveAsync(int sessionId, int tenantId, string token) {
            return base.Channel.UpdateLastActiveAsync(sessionId, tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Sessions_DTO> GetAdminSessions(int tenantId, string token) {
            return base.Channel.GetAdminSessions(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Sessions_DTO>> GetAdminSessionsAsync(int tenantId, string token) {
            return base.Channel.GetAdminSessionsAsync(tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Sessions_DTO> GetPortalSessions(int tenantId, string token) {
            return base.Channel.GetPortalSessions(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Sessions_DTO>> GetPortalSessionsAsync(int tenantId, string token) {
            return base.Channel.GetPortalSessionsAsync(tenantId, token);
        }
        
        public int GetScheduleMode(int timestampId, int tenantId, string token) {
            return base.Channel.GetScheduleMode(timestampId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetScheduleModeAsync(int timestampId, int tenantId, string token) {
            return base.Channel.GetScheduleModeAsync(timestampId, tenantId, token);
        }
        
        public string GetCustomGUI(int timestampId, int paramGroup, int tenantId, string token) {
            return base.Channel.GetCustomGUI(timestampId, paramGroup, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetCustomGUIAsync(int timestampId, int paramGroup, int tenantId, string token) {
            return base.Channel.GetCustomGUIAsync(timestampId, paramGroup, tenantId, token);
        }
        
        public bool SetScheduleMode(int timestampId, int schedMode, int tenantId, string token) {
            return base.Channel.SetScheduleMode(timestampId, schedMode, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SetScheduleModeAsync(int timestampId, int schedMode, int tenantId, string token) {
            return base.Channel.SetScheduleModeAsync(timestampId, schedMode, tenantId, token);
        }
        
        public string GetUserInfoByIP(string ip, string domain, int type, string token) {
            return base.Channel.GetUserInfoByIP(ip, domain, type, token);
        }
        
        public System.Threading.Tasks.Task<string> GetUserInfoByIPAsync(string ip, string domain, int type, string token) {
            return base.Channel.GetUserInfoByIPAsync(ip, domain, type, token);
        }
        
        public RALVIDOR.Flowster.Administrator.AdministrationService.ApprovalRole GetRoleById(int userId, int tenantId, string token) {
            return base.Channel.GetRoleById(userId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<RALVIDOR.Flowster.Administrator.AdministrationService.ApprovalRole> GetRoleByIdAsync(int userId, int tenantId, string token) {
            return base.Channel.GetRoleByIdAsync(userId, tenantId, token);
        }
        
        public bool SaveParametersCustomGUI(int timestampId, int parameterGroupId, string data, string guiWidth, int tenantId, string token) {
            return base.Channel.SaveParametersCustomGUI(timestampId, parameterGroupId, data, guiWidth, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SaveParametersCustomGUIAsync(int timestampId, int parameterGroupId, string data, string guiWidth, int tenantId, string token) {
            return base.Channel.SaveParametersCustomGUIAsync(timestampId, parameterGroupId, data, guiWidth, tenantId, token);
        }
        
        public int GetParametersCustomGUIWidth(int timestampId, int tenantId, string token) {
            return base.Channel.GetParametersCustomGUIWidth(timestampId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetParametersCustomGUIWidthAsync(int timestampId, int tenantId, string token) {
            return base.Channel.GetParametersCustomGUIWidthAsync(timestampId, tenantId, token);
        }
        
        public bool CheckWorkflowFilenameCloneExistance(string fileName, string token, int tenantId) {
            return base.Channel.CheckWorkflowFilenameCloneExistance(fileName, token, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> CheckWorkflowFilenameCloneExistanceAsync(string fileName, string token, int tenantId) {
            return base.Channel.CheckWorkflowFilenameCloneExistanceAsync(fileName, token, tenantId);
        }
        
        public string RebuildCustomGUIAfterCheckIn(RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowTimestamp wf_timestamp, int tenantId, string token) {
            return base.Channel.RebuildCustomGUIAfterCheckIn(wf_timestamp, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> RebuildCustomGUIAfterCheckInAsync(RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowTimestamp wf_timestamp, int tenantId, string token) {
            return base.Channel.RebuildCustomGUIAfterCheckInAsync(wf_timestamp, tenantId, token);
        }
        
        public bool AddScheduleWfParameters(int schedId, System.Collections.Generic.List<System.Tuple<string, string, string>> parameters, int tenantId) {
            return base.Channel.AddScheduleWfParameters(schedId, parameters, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> AddScheduleWfParametersAsync(int schedId, System.Collections.Generic.List<System.Tuple<string, string, string>> parameters, int tenantId) {
            return base.Channel.AddScheduleWfParametersAsync(schedId, parameters, tenantId);
        }
        
        public System.Collections.Generic.List<System.Tuple<string, string, string>> GetScheduleParameters(int schedId, int tenantId) {
            return base.Channel.GetScheduleParameters(schedId, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<System.Tuple<string, string, string>>> GetScheduleParametersAsync(int schedId, int tenantId) {
            return base.Channel.GetScheduleParametersAsync(schedId, tenantId);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder> GetFlowsterInstances(int tenantId, string token) {
            return base.Channel.GetFlowsterInstances(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder>> GetFlowsterInstancesAsync(int tenantId, string token) {
            return base.Channel.GetFlowsterInstancesAsync(tenantId, token);
        }
        
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CInstance> GetFlowsterInstancesList(int tenantId, string token) {
            return base.Channel.GetFlowsterInstancesList(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CInstance>> GetFlowsterInstancesListAsync(int tenantId, string token) {
            return base.Channel.GetFlowsterInstancesListAsync(tenantId, token);
        }
        
        public int AddFlowsterInstance(RALVIDOR.Flowster.Administrator.AdministrationService.CInstance instance, RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder folder, int tenantId) {
            return base.Channel.AddFlowsterInstance(instance, folder, tenantId);
        }
        
        public System.Threading.Tasks.Task<int> AddFlowsterInstanceAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CInstance instance, RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder folder, int tenantId) {
            return base.Channel.AddFlowsterInstanceAsync(instance, folder, tenantId);
        }
        
        public bool EditFlowsterInstance(RALVIDOR.Flowster.Administrator.AdministrationService.CInstance instance, int tenantId) {
            return base.Channel.EditFlowsterInstance(instance, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> EditFlowsterInstanceAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CInstance instance, int tenantId) {
            return base.Channel.EditFlowsterInstanceAsync(instance, tenantId);
        }
        
        public bool EditFolderInstance(RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder instance, int tenantId) {
            return base.Channel.EditFolderInstance(instance, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> EditFolderInstanceAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder instance, int tenantId) {
            return base.Channel.EditFolderInstanceAsync(instance, tenantId);
        }
        
        public bool DeleteFolderInstance(RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder instance, int tenantId) {
            return base.Channel.DeleteFolderInstance(instance, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteFolderInstanceAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder instance, int tenantId) {
            return base.Channel.DeleteFolderInstanceAsync(instance, tenantId);
        }
        
        public bool DeleteFlowsterInstance(RALVIDOR.Flowster.Administrator.AdministrationService.CInstance instance, int tenantId) {
            return base.Channel.DeleteFlowsterInstance(instance, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteFlowsterInstanceAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CInstance instance, int tenantId) {
            return base.Channel.DeleteFlowsterInstanceAsync(instance, tenantId);
        }
        
        public void SendFileToService(string fileName, byte[] data) {
            base.Channel.SendFileToService(fileName, data);
        }
        
        public System.Threading.Tasks.Task SendFileToServiceAsync(string fileName, byte[] data) {
            return base.Channel.SendFileToServiceAsync(fileName, data);
        }
        
        public void SaveFileOnService(string fileName, string networkShare, int tenantId) {
            base.Channel.SaveFileOnService(fileName, networkShare, tenantId);
        }
        
        public System.Threading.Tasks.Task SaveFileOnServiceAsync(string fileName, string networkShare, int tenantId) {
            return base.Channel.SaveFileOnServiceAsync(fileName, networkShare, tenantId);
        }
        
        public int AddFolderInstance(RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder folder, int tenantId) {
            return base.Channel.AddFolderInstance(folder, tenantId);
        }
        
        public System.Threading.Tasks.Task<int> AddFolderInstanceAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder folder, int tenantId) {
            return base.Channel.AddFolderInstanceAsync(folder, tenantId);
        }
        
        public bool RepairBrokenLinksToSnippets(System.Collections.Generic.List<int> timestamps, int tenantId, string token) {
            return base.Channel.RepairBrokenLinksToSnippets(timestamps, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> RepairBrokenLinksToSnippetsAsync(System.Collections.Generic.List<int> timestamps, int tenantId, string token) {
            return base.Channel.RepairBrokenLinksToSnippetsAsync(timestamps, tenantId, token);
        }
        
        public void SetLanguageType(string languageType, int tenantId, string token) {
            base.Channel.SetLanguageType(languageType, tenantId, token);
        }
        
        public System.Threading.Tasks.Task SetLanguageTypeAsync(string languageType, int tenantId, string token) {
            return base.Channel.SetLanguageTypeAsync(languageType, tenantId, token);
        }
        
        public string GetLanguageType(int tenantId, string token) {
            return base.Channel.GetLanguageType(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetLanguageTypeAsync(int tenantId, string token) {
            return base.Channel.GetLanguageTypeAsync(tenantId, token);
        }
        
        public bool DuplicateUsersForGroup(string userGroupName, int tenantId, string token) {
            return base.Channel.DuplicateUsersForGroup(userGroupName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DuplicateUsersForGroupAsync(string userGroupName, int tenantId, string token) {
            return base.Channel.DuplicateUsersForGroupAsync(userGroupName, tenantId, token);
        }
        
        public System.Collections.Generic.Dictionary<string, string> InsertDCSClient(string groupName, string clientName, string clientDescription, string clientHash, string password, int tenantId, string token) {
            return base.Channel.InsertDCSClient(groupName, clientName, clientDescription, clientHash, password, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string>> InsertDCSClientAsync(string groupName, string clientName, string clientDescription, string clientHash, string password, int tenantId, string token) {
            return base.Channel.InsertDCSClientAsync(groupName, clientName, clientDescription, clientHash, password, tenantId, token);
        }
        
        public bool DCSRepairBrokenLinksToSnippets(System.Collections.Generic.List<string> filenames, int tenantId, string token) {
            return base.Channel.DCSRepairBrokenLinksToSnippets(filenames, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DCSRepairBrokenLinksToSnippetsAsync(System.Collections.Generic.List<string> filenames, int tenantId, string token) {
            return base.Channel.DCSRepairBrokenLinksToSnippetsAsync(filenames, tenantId, token);
        }
        
        public bool TogglePersistableWorkflows(int tenantId, string token, System.Nullable<bool> persistValue, System.Nullable<int> timestampId) {
            return base.Channel.TogglePersistableWorkflows(tenantId, token, persistValue, timestampId);
        }
        
        public System.Threading.Tasks.Task<bool> TogglePersistableWorkflowsAsync(int tenantId, string token, System.Nullable<bool> persistValue, System.Nullable<int> timestampId) {
            return base.Channel.TogglePersistableWorkflowsAsync(tenantId, token, persistValue, timestampId);
        }
        
        public bool RepairPersistableWorkflows(int tenantId, string token, System.Nullable<int> timestampId) {
            return base.Channel.RepairPersistableWorkflows(tenantId, token, timestampId);
        }
        
        public System.Threading.Tasks.Task<bool> RepairPersistableWorkflowsAsync(int tenantId, string token, System.Nullable<int> timestampId) {
            return base.Channel.RepairPersistableWorkflowsAsync(tenantId, token, timestampId);
        }
        
        public bool GetPersistableState(int timestampId, int tenantId, string token) {
            return base.Channel.GetPersistableState(timestampId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> GetPersistableStateAsync(int timestampId, int tenantId, string token) {
            return base.Channel.GetPersistableStateAsync(timestampId, tenantId, token);
        }
        
        public System.Data.DataTable GetDataForOwner(string owner, int tenantId) {
            return base.Channel.GetDataForOwner(owner, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetDataForOwnerAsync(string owner, int tenantId) {
            return base.Channel.GetDataForOwnerAsync(owner, tenantId);
        }
        
        public bool UpdateRequestStatus(string requester, string owner, string shareName, string accessType, bool denied, int tenantId) {
            return base.Channel.UpdateRequestStatus(requester, owner, shareName, accessType, denied, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateRequestStatusAsync(string requester, string owner, string shareName, string accessType, bool denied, int tenantId) {
            return base.Channel.UpdateRequestStatusAsync(requester, owner, shareName, accessType, denied, tenantId);
        }
        
        public int GetSuperAdminsCount(int tenantId, string token) {
            return base.Channel.GetSuperAdminsCount(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetSuperAdminsCountAsync(int tenantId, string token) {
            return base.Channel.GetSuperAdminsCountAsync(tenantId, token);
        }
        
        public System.Collections.Generic.KeyValuePair<bool, int> LogonTenant(string fulluserName, int clientId, string token) {
            return base.Channel.LogonTenant(fulluserName, clientId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.KeyValuePair<bool, int>> LogonTenantAsync(string fulluserName, int clientId, string token) {
            return base.Channel.LogonTenantAsync(fulluserName, clientId, token);
        }
        
        public bool Logon(string fulluserName, int clientId, int tenantId, string token) {
            return base.Channel.Logon(fulluserName, clientId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> LogonAsync(string fulluserName, int clientId, int tenantId, string token) {
            return base.Channel.LogonAsync(fulluserName, clientId, tenantId, token);
        }
        
        public bool IsUserAdminInGroups(string fullUsername, int clientId, int tenantId, string token) {
            return base.Channel.IsUserAdminInGroups(fullUsername, clientId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> IsUserAdminInGroupsAsync(string fullUsername, int clientId, int tenantId, string token) {
            return base.Channel.IsUserAdminInGroupsAsync(fullUsername, clientId, tenantId, token);
        }
        
        public bool isUserInGroup(string userName, string groupName, string domain, bool firstCall, string grpDomain, int tenantId, string token) {
            return base.Channel.isUserInGroup(userName, groupName, domain, firstCall, grpDomain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> isUserInGroupAsync(string userName, string groupName, string domain, bool firstCall, string grpDomain, int tenantId, string token) {
            return base.Channel.isUserInGroupAsync(userName, groupName, domain, firstCall, grpDomain, tenantId, token);
        }
        
        public string GetEngineVersion() {
            return base.Channel.GetEngineVersion();
        }
        
        public System.Threading.Tasks.Task<string> GetEngineVersionAsync() {
            return base.Channel.GetEngineVersionAsync();
        }
        
        public bool SetPlatformGuid(string guid) {
            return base.Channel.SetPlatformGuid(guid);
        }
        
        public System.Threading.Tasks.Task<bool> SetPlatformGuidAsync(string guid) {
            return base.Channel.SetPlatformGuidAsync(guid);
        }

        #endregion Do not Edit
    }
}
