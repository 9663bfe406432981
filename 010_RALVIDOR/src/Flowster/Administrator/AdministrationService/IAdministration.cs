namespace RALVIDOR.Flowster.Administrator.AdministrationService {

    /// <summary>
    /// Service contract of the Administration WCF service, as AdministrationClient calls it: one
    /// operation per client method (the Async forms share the operation of their synchronous
    /// form), in the shape of IExecutionController beside it. The service side is not in this
    /// repository.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AdministrationService.IAdministration")]
    public interface IAdministration {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPlatformGuid", ReplyAction="http://tempuri.org/IAdministration/GetPlatformGuidResponse")]
        string GetPlatformGuid();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPlatformGuid", ReplyAction="http://tempuri.org/IAdministration/GetPlatformGuidResponse")]
        System.Threading.Tasks.Task<string> GetPlatformGuidAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetControllerBaseAddress", ReplyAction="http://tempuri.org/IAdministration/GetControllerBaseAddressResponse")]
        string GetControllerBaseAddress();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetControllerBaseAddress", ReplyAction="http://tempuri.org/IAdministration/GetControllerBaseAddressResponse")]
        System.Threading.Tasks.Task<string> GetControllerBaseAddressAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPlatformLogsConnection", ReplyAction="http://tempuri.org/IAdministration/GetPlatformLogsConnectionResponse")]
        string GetPlatformLogsConnection();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPlatformLogsConnection", ReplyAction="http://tempuri.org/IAdministration/GetPlatformLogsConnectionResponse")]
        System.Threading.Tasks.Task<string> GetPlatformLogsConnectionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPlatormStatus", ReplyAction="http://tempuri.org/IAdministration/GetPlatormStatusResponse")]
        RALVIDOR.Classes.Products.ComponentBase GetPlatormStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPlatormStatus", ReplyAction="http://tempuri.org/IAdministration/GetPlatormStatusResponse")]
        System.Threading.Tasks.Task<RALVIDOR.Classes.Products.ComponentBase> GetPlatormStatusAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RunSQLScriptInstall", ReplyAction="http://tempuri.org/IAdministration/RunSQLScriptInstallResponse")]
        bool RunSQLScriptInstall(string filePath, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RunSQLScriptInstall", ReplyAction="http://tempuri.org/IAdministration/RunSQLScriptInstallResponse")]
        System.Threading.Tasks.Task<bool> RunSQLScriptInstallAsync(string filePath, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RunSQLScriptInstallTenants", ReplyAction="http://tempuri.org/IAdministration/RunSQLScriptInstallTenantsResponse")]
        bool RunSQLScriptInstallTenants(string query);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RunSQLScriptInstallTenants", ReplyAction="http://tempuri.org/IAdministration/RunSQLScriptInstallTenantsResponse")]
        System.Threading.Tasks.Task<bool> RunSQLScriptInstallTenantsAsync(string query);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAvailabledCenterRuntimes", ReplyAction="http://tempuri.org/IAdministration/GetAvailabledCenterRuntimesResponse")]
        int GetAvailabledCenterRuntimes(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAvailabledCenterRuntimes", ReplyAction="http://tempuri.org/IAdministration/GetAvailabledCenterRuntimesResponse")]
        System.Threading.Tasks.Task<int> GetAvailabledCenterRuntimesAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAvailableExecutionAgents", ReplyAction="http://tempuri.org/IAdministration/GetAvailableExecutionAgentsResponse")]
        int GetAvailableExecutionAgents(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAvailableExecutionAgents", ReplyAction="http://tempuri.org/IAdministration/GetAvailableExecutionAgentsResponse")]
        System.Threading.Tasks.Task<int> GetAvailableExecutionAgentsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAvailableEngines", ReplyAction="http://tempuri.org/IAdministration/GetAvailableEnginesResponse")]
        bool GetAvailableEngines(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAvailableEngines", ReplyAction="http://tempuri.org/IAdministration/GetAvailableEnginesResponse")]
        System.Threading.Tasks.Task<bool> GetAvailableEnginesAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRestAPITokenForUser", ReplyAction="http://tempuri.org/IAdministration/GetRestAPITokenForUserResponse")]
        string GetRestAPITokenForUser(string userName, int clientId, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRestAPITokenForUser", ReplyAction="http://tempuri.org/IAdministration/GetRestAPITokenForUserResponse")]
        System.Threading.Tasks.Task<string> GetRestAPITokenForUserAsync(string userName, int clientId, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckFeatureInstalled", ReplyAction="http://tempuri.org/IAdministration/CheckFeatureInstalledResponse")]
        bool CheckFeatureInstalled(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckFeatureInstalled", ReplyAction="http://tempuri.org/IAdministration/CheckFeatureInstalledResponse")]
        System.Threading.Tasks.Task<bool> CheckFeatureInstalledAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsPortAvailable", ReplyAction="http://tempuri.org/IAdministration/IsPortAvailableResponse")]
        bool IsPortAvailable(int port);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsPortAvailable", ReplyAction="http://tempuri.org/IAdministration/IsPortAvailableResponse")]
        System.Threading.Tasks.Task<bool> IsPortAvailableAsync(int port);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckIisMetabase", ReplyAction="http://tempuri.org/IAdministration/CheckIisMetabaseResponse")]
        bool CheckIisMetabase();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckIisMetabase", ReplyAction="http://tempuri.org/IAdministration/CheckIisMetabaseResponse")]
        System.Threading.Tasks.Task<bool> CheckIisMetabaseAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateFeature", ReplyAction="http://tempuri.org/IAdministration/CreateFeatureResponse")]
        WebserviceInstance CreateFeature(WebserviceInstance service, string webserviceName, string webservicePort, string webservicePath, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateFeature", ReplyAction="http://tempuri.org/IAdministration/CreateFeatureResponse")]
        System.Threading.Tasks.Task<WebserviceInstance> CreateFeatureAsync(WebserviceInstance service, string webserviceName, string webservicePort, string webservicePath, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteFeature", ReplyAction="http://tempuri.org/IAdministration/DeleteFeatureResponse")]
        WebserviceInstance DeleteFeature(string webserviceName, string webservicePath, WebserviceInstance webservice, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteFeature", ReplyAction="http://tempuri.org/IAdministration/DeleteFeatureResponse")]
        System.Threading.Tasks.Task<WebserviceInstance> DeleteFeatureAsync(string webserviceName, string webservicePath, WebserviceInstance webservice, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GenerateFeature", ReplyAction="http://tempuri.org/IAdministration/GenerateFeatureResponse")]
        string GenerateFeature(WebserviceInstance webservice, int xmlOutput, string timeout, string webserviceName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GenerateFeature", ReplyAction="http://tempuri.org/IAdministration/GenerateFeatureResponse")]
        System.Threading.Tasks.Task<string> GenerateFeatureAsync(WebserviceInstance webservice, int xmlOutput, string timeout, string webserviceName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWebservicesFolder", ReplyAction="http://tempuri.org/IAdministration/GetWebservicesFolderResponse")]
        string GetWebservicesFolder(WebserviceInstance webServiceInstance, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWebservicesFolder", ReplyAction="http://tempuri.org/IAdministration/GetWebservicesFolderResponse")]
        System.Threading.Tasks.Task<string> GetWebservicesFolderAsync(WebserviceInstance webServiceInstance, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GenerateWebMethods", ReplyAction="http://tempuri.org/IAdministration/GenerateWebMethodsResponse")]
        System.Collections.Generic.List<object> GenerateWebMethods(WorkflowTimestamp workflow, int xmlOutput, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GenerateWebMethods", ReplyAction="http://tempuri.org/IAdministration/GenerateWebMethodsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<object>> GenerateWebMethodsAsync(WorkflowTimestamp workflow, int xmlOutput, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GenerateMethod", ReplyAction="http://tempuri.org/IAdministration/GenerateMethodResponse")]
        string GenerateMethod(WorkflowTimestamp workflow, int xmlOutput, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GenerateMethod", ReplyAction="http://tempuri.org/IAdministration/GenerateMethodResponse")]
        System.Threading.Tasks.Task<string> GenerateMethodAsync(WorkflowTimestamp workflow, int xmlOutput, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/PrepareTemplate", ReplyAction="http://tempuri.org/IAdministration/PrepareTemplateResponse")]
        System.IO.DirectoryInfo PrepareTemplate(WebserviceInstance webservice, string timeout, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/PrepareTemplate", ReplyAction="http://tempuri.org/IAdministration/PrepareTemplateResponse")]
        System.Threading.Tasks.Task<System.IO.DirectoryInfo> PrepareTemplateAsync(WebserviceInstance webservice, string timeout, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/WriteWebMethodsToService", ReplyAction="http://tempuri.org/IAdministration/WriteWebMethodsToServiceResponse")]
        void WriteWebMethodsToService(System.Collections.Generic.List<object> methods, System.IO.FileInfo serviceFileInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/WriteWebMethodsToService", ReplyAction="http://tempuri.org/IAdministration/WriteWebMethodsToServiceResponse")]
        System.Threading.Tasks.Task WriteWebMethodsToServiceAsync(System.Collections.Generic.List<object> methods, System.IO.FileInfo serviceFileInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CompileWebService", ReplyAction="http://tempuri.org/IAdministration/CompileWebServiceResponse")]
        string CompileWebService(System.IO.DirectoryInfo temporaryWebServiceDir, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CompileWebService", ReplyAction="http://tempuri.org/IAdministration/CompileWebServiceResponse")]
        System.Threading.Tasks.Task<string> CompileWebServiceAsync(System.IO.DirectoryInfo temporaryWebServiceDir, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CopyDirectory", ReplyAction="http://tempuri.org/IAdministration/CopyDirectoryResponse")]
        void CopyDirectory(System.IO.DirectoryInfo source, System.IO.DirectoryInfo destination, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CopyDirectory", ReplyAction="http://tempuri.org/IAdministration/CopyDirectoryResponse")]
        System.Threading.Tasks.Task CopyDirectoryAsync(System.IO.DirectoryInfo source, System.IO.DirectoryInfo destination, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/WriteWebConfig", ReplyAction="http://tempuri.org/IAdministration/WriteWebConfigResponse")]
        bool WriteWebConfig(WebserviceInstance instance, string webserviceName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/WriteWebConfig", ReplyAction="http://tempuri.org/IAdministration/WriteWebConfigResponse")]
        System.Threading.Tasks.Task<bool> WriteWebConfigAsync(WebserviceInstance instance, string webserviceName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditClonedVariable", ReplyAction="http://tempuri.org/IAdministration/EditClonedVariableResponse")]
        CVariable EditClonedVariable(CVariable variable, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditClonedVariable", ReplyAction="http://tempuri.org/IAdministration/EditClonedVariableResponse")]
        System.Threading.Tasks.Task<CVariable> EditClonedVariableAsync(CVariable variable, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getFolders", ReplyAction="http://tempuri.org/IAdministration/getFoldersResponse")]
        System.Collections.Generic.List<CFolder> getFolders(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getFolders", ReplyAction="http://tempuri.org/IAdministration/getFoldersResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CFolder>> getFoldersAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getVariablesForFolder", ReplyAction="http://tempuri.org/IAdministration/getVariablesForFolderResponse")]
        System.Collections.Generic.List<CVariable> getVariablesForFolder(string folderName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getVariablesForFolder", ReplyAction="http://tempuri.org/IAdministration/getVariablesForFolderResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> getVariablesForFolderAsync(string folderName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getVariablesForFolderAndUser", ReplyAction="http://tempuri.org/IAdministration/getVariablesForFolderAndUserResponse")]
        System.Collections.Generic.List<CVariable> getVariablesForFolderAndUser(string folderName, System.Collections.Generic.List<int> assignedGroupsIDs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getVariablesForFolderAndUser", ReplyAction="http://tempuri.org/IAdministration/getVariablesForFolderAndUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> getVariablesForFolderAndUserAsync(string folderName, System.Collections.Generic.List<int> assignedGroupsIDs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddFolder", ReplyAction="http://tempuri.org/IAdministration/AddFolderResponse")]
        int AddFolder(CFolder folder, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddFolder", ReplyAction="http://tempuri.org/IAdministration/AddFolderResponse")]
        System.Threading.Tasks.Task<int> AddFolderAsync(CFolder folder, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditFolder", ReplyAction="http://tempuri.org/IAdministration/EditFolderResponse")]
        bool EditFolder(CFolder folder, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditFolder", ReplyAction="http://tempuri.org/IAdministration/EditFolderResponse")]
        System.Threading.Tasks.Task<bool> EditFolderAsync(CFolder folder, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddVariable", ReplyAction="http://tempuri.org/IAdministration/AddVariableResponse")]
        int AddVariable(CVariable variable, System.Collections.Generic.List<int> defaultAdminGrps, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddVariable", ReplyAction="http://tempuri.org/IAdministration/AddVariableResponse")]
        System.Threading.Tasks.Task<int> AddVariableAsync(CVariable variable, System.Collections.Generic.List<int> defaultAdminGrps, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditVariable", ReplyAction="http://tempuri.org/IAdministration/EditVariableResponse")]
        bool EditVariable(CVariable variable, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditVariable", ReplyAction="http://tempuri.org/IAdministration/EditVariableResponse")]
        System.Threading.Tasks.Task<bool> EditVariableAsync(CVariable variable, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteVariable", ReplyAction="http://tempuri.org/IAdministration/DeleteVariableResponse")]
        bool DeleteVariable(CVariable variable, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteVariable", ReplyAction="http://tempuri.org/IAdministration/DeleteVariableResponse")]
        System.Threading.Tasks.Task<bool> DeleteVariableAsync(CVariable variable, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteFolder", ReplyAction="http://tempuri.org/IAdministration/DeleteFolderResponse")]
        bool DeleteFolder(CFolder folder, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteFolder", ReplyAction="http://tempuri.org/IAdministration/DeleteFolderResponse")]
        System.Threading.Tasks.Task<bool> DeleteFolderAsync(CFolder folder, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getAllVariables", ReplyAction="http://tempuri.org/IAdministration/getAllVariablesResponse")]
        System.Collections.Generic.List<CVariable> getAllVariables(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getAllVariables", ReplyAction="http://tempuri.org/IAdministration/getAllVariablesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> getAllVariablesAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGVTimestampsByName", ReplyAction="http://tempuri.org/IAdministration/GetGVTimestampsByNameResponse")]
        System.Collections.Generic.List<WorkflowTimestamp> GetGVTimestampsByName(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGVTimestampsByName", ReplyAction="http://tempuri.org/IAdministration/GetGVTimestampsByNameResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetGVTimestampsByNameAsync(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/HasGVComputed", ReplyAction="http://tempuri.org/IAdministration/HasGVComputedResponse")]
        bool HasGVComputed(string name, int gvId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/HasGVComputed", ReplyAction="http://tempuri.org/IAdministration/HasGVComputedResponse")]
        System.Threading.Tasks.Task<bool> HasGVComputedAsync(string name, int gvId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AssignGVsFromDataSourceToTimestamp", ReplyAction="http://tempuri.org/IAdministration/AssignGVsFromDataSourceToTimestampResponse")]
        bool AssignGVsFromDataSourceToTimestamp(int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AssignGVsFromDataSourceToTimestamp", ReplyAction="http://tempuri.org/IAdministration/AssignGVsFromDataSourceToTimestampResponse")]
        System.Threading.Tasks.Task<bool> AssignGVsFromDataSourceToTimestampAsync(int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddGVToWFTimestamp", ReplyAction="http://tempuri.org/IAdministration/AddGVToWFTimestampResponse")]
        void AddGVToWFTimestamp(int timestampId, int paramId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddGVToWFTimestamp", ReplyAction="http://tempuri.org/IAdministration/AddGVToWFTimestampResponse")]
        System.Threading.Tasks.Task AddGVToWFTimestampAsync(int timestampId, int paramId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ComputeGVTimestamp", ReplyAction="http://tempuri.org/IAdministration/ComputeGVTimestampResponse")]
        void ComputeGVTimestamp(string gvName, int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ComputeGVTimestamp", ReplyAction="http://tempuri.org/IAdministration/ComputeGVTimestampResponse")]
        System.Threading.Tasks.Task ComputeGVTimestampAsync(string gvName, int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ReplaceGVInTimestamp", ReplyAction="http://tempuri.org/IAdministration/ReplaceGVInTimestampResponse")]
        void ReplaceGVInTimestamp(string gvName, string newGvName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ReplaceGVInTimestamp", ReplyAction="http://tempuri.org/IAdministration/ReplaceGVInTimestampResponse")]
        System.Threading.Tasks.Task ReplaceGVInTimestampAsync(string gvName, string newGvName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CloneGVDataSourceByTimestampId", ReplyAction="http://tempuri.org/IAdministration/CloneGVDataSourceByTimestampIdResponse")]
        bool CloneGVDataSourceByTimestampId(int newTimestampId, int oldTimestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CloneGVDataSourceByTimestampId", ReplyAction="http://tempuri.org/IAdministration/CloneGVDataSourceByTimestampIdResponse")]
        System.Threading.Tasks.Task<bool> CloneGVDataSourceByTimestampIdAsync(int newTimestampId, int oldTimestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GVFolderForAnyTimestampsAssigned", ReplyAction="http://tempuri.org/IAdministration/GVFolderForAnyTimestampsAssignedResponse")]
        System.Collections.Generic.List<string> GVFolderForAnyTimestampsAssigned(int gvFolderID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GVFolderForAnyTimestampsAssigned", ReplyAction="http://tempuri.org/IAdministration/GVFolderForAnyTimestampsAssignedResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GVFolderForAnyTimestampsAssignedAsync(int gvFolderID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ReplaceGVsInWFSource", ReplyAction="http://tempuri.org/IAdministration/ReplaceGVsInWFSourceResponse")]
        bool ReplaceGVsInWFSource(int timestampId, string gvName, string newGVname, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ReplaceGVsInWFSource", ReplyAction="http://tempuri.org/IAdministration/ReplaceGVsInWFSourceResponse")]
        System.Threading.Tasks.Task<bool> ReplaceGVsInWFSourceAsync(int timestampId, string gvName, string newGVname, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTimestampsForGVByName", ReplyAction="http://tempuri.org/IAdministration/GetTimestampsForGVByNameResponse")]
        System.Collections.Generic.List<string> GetTimestampsForGVByName(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTimestampsForGVByName", ReplyAction="http://tempuri.org/IAdministration/GetTimestampsForGVByNameResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetTimestampsForGVByNameAsync(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTimestampGlobalVariablesById", ReplyAction="http://tempuri.org/IAdministration/GetTimestampGlobalVariablesByIdResponse")]
        System.Collections.Generic.List<CVariable> GetTimestampGlobalVariablesById(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTimestampGlobalVariablesById", ReplyAction="http://tempuri.org/IAdministration/GetTimestampGlobalVariablesByIdResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> GetTimestampGlobalVariablesByIdAsync(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckGVTimestampExistence", ReplyAction="http://tempuri.org/IAdministration/CheckGVTimestampExistenceResponse")]
        bool CheckGVTimestampExistence(string gvName, int timestampId, int paramId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckGVTimestampExistence", ReplyAction="http://tempuri.org/IAdministration/CheckGVTimestampExistenceResponse")]
        System.Threading.Tasks.Task<bool> CheckGVTimestampExistenceAsync(string gvName, int timestampId, int paramId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGlobalVariablesByNames", ReplyAction="http://tempuri.org/IAdministration/GetGlobalVariablesByNamesResponse")]
        System.Collections.Generic.List<CVariable> GetGlobalVariablesByNames(System.Collections.Generic.List<string> gvNames, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGlobalVariablesByNames", ReplyAction="http://tempuri.org/IAdministration/GetGlobalVariablesByNamesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> GetGlobalVariablesByNamesAsync(System.Collections.Generic.List<string> gvNames, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGlobalVariable", ReplyAction="http://tempuri.org/IAdministration/GetGlobalVariableResponse")]
        CVariable GetGlobalVariable(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGlobalVariable", ReplyAction="http://tempuri.org/IAdministration/GetGlobalVariableResponse")]
        System.Threading.Tasks.Task<CVariable> GetGlobalVariableAsync(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGlobalVariablesByNamesForUser", ReplyAction="http://tempuri.org/IAdministration/GetGlobalVariablesByNamesForUserResponse")]
        System.Collections.Generic.List<CVariable> GetGlobalVariablesByNamesForUser(System.Collections.Generic.List<string> gvNames, System.Collections.Generic.List<int> assignedUserGroupsIDs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGlobalVariablesByNamesForUser", ReplyAction="http://tempuri.org/IAdministration/GetGlobalVariablesByNamesForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> GetGlobalVariablesByNamesForUserAsync(System.Collections.Generic.List<string> gvNames, System.Collections.Generic.List<int> assignedUserGroupsIDs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getAllFoldersForUser", ReplyAction="http://tempuri.org/IAdministration/getAllFoldersForUserResponse")]
        System.Collections.Generic.List<CFolder> getAllFoldersForUser(System.Collections.Generic.List<int> assignedUserGroupsIDs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getAllFoldersForUser", ReplyAction="http://tempuri.org/IAdministration/getAllFoldersForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CFolder>> getAllFoldersForUserAsync(System.Collections.Generic.List<int> assignedUserGroupsIDs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getAllVariablesForUser", ReplyAction="http://tempuri.org/IAdministration/getAllVariablesForUserResponse")]
        System.Collections.Generic.List<CVariable> getAllVariablesForUser(System.Collections.Generic.List<int> assignedUserGroupsIDs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getAllVariablesForUser", ReplyAction="http://tempuri.org/IAdministration/getAllVariablesForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> getAllVariablesForUserAsync(System.Collections.Generic.List<int> assignedUserGroupsIDs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckGVNameExists", ReplyAction="http://tempuri.org/IAdministration/CheckGVNameExistsResponse")]
        bool CheckGVNameExists(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckGVNameExists", ReplyAction="http://tempuri.org/IAdministration/CheckGVNameExistsResponse")]
        System.Threading.Tasks.Task<bool> CheckGVNameExistsAsync(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckGVFolderExists", ReplyAction="http://tempuri.org/IAdministration/CheckGVFolderExistsResponse")]
        bool CheckGVFolderExists(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckGVFolderExists", ReplyAction="http://tempuri.org/IAdministration/CheckGVFolderExistsResponse")]
        System.Threading.Tasks.Task<bool> CheckGVFolderExistsAsync(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/HasRightsForGlobalVariable", ReplyAction="http://tempuri.org/IAdministration/HasRightsForGlobalVariableResponse")]
        bool HasRightsForGlobalVariable(string username, string domain, int gvId, int tenantID, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/HasRightsForGlobalVariable", ReplyAction="http://tempuri.org/IAdministration/HasRightsForGlobalVariableResponse")]
        System.Threading.Tasks.Task<bool> HasRightsForGlobalVariableAsync(string username, string domain, int gvId, int tenantID, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/HasRightsForGVFolder", ReplyAction="http://tempuri.org/IAdministration/HasRightsForGVFolderResponse")]
        bool HasRightsForGVFolder(string username, string domain, int folderId, int tenantID, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/HasRightsForGVFolder", ReplyAction="http://tempuri.org/IAdministration/HasRightsForGVFolderResponse")]
        System.Threading.Tasks.Task<bool> HasRightsForGVFolderAsync(string username, string domain, int folderId, int tenantID, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowInfoWithDTSLoaded", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowInfoWithDTSLoadedResponse")]
        WorkflowInformation GetWorkflowInfoWithDTSLoaded(int wftimestampID, int tenantId, int clientID, string filename, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowInfoWithDTSLoaded", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowInfoWithDTSLoadedResponse")]
        System.Threading.Tasks.Task<WorkflowInformation> GetWorkflowInfoWithDTSLoadedAsync(int wftimestampID, int tenantId, int clientID, string filename, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowParametersWithGlobalVar", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowParametersWithGlobalVarResponse")]
        System.Collections.Generic.List<WorkflowParameter_DTO> GetWorkflowParametersWithGlobalVar(int wftimestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowParametersWithGlobalVar", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowParametersWithGlobalVarResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowParameter_DTO>> GetWorkflowParametersWithGlobalVarAsync(int wftimestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddGVAttributes", ReplyAction="http://tempuri.org/IAdministration/AddGVAttributesResponse")]
        bool AddGVAttributes(System.Collections.Generic.List<VariableAttribute> attributes, int variableId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddGVAttributes", ReplyAction="http://tempuri.org/IAdministration/AddGVAttributesResponse")]
        System.Threading.Tasks.Task<bool> AddGVAttributesAsync(System.Collections.Generic.List<VariableAttribute> attributes, int variableId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditGVAttribute", ReplyAction="http://tempuri.org/IAdministration/EditGVAttributeResponse")]
        bool EditGVAttribute(VariableAttribute attribute, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditGVAttribute", ReplyAction="http://tempuri.org/IAdministration/EditGVAttributeResponse")]
        System.Threading.Tasks.Task<bool> EditGVAttributeAsync(VariableAttribute attribute, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteGVAttribute", ReplyAction="http://tempuri.org/IAdministration/DeleteGVAttributeResponse")]
        bool DeleteGVAttribute(int attributeId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteGVAttribute", ReplyAction="http://tempuri.org/IAdministration/DeleteGVAttributeResponse")]
        System.Threading.Tasks.Task<bool> DeleteGVAttributeAsync(int attributeId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGVAttributes", ReplyAction="http://tempuri.org/IAdministration/GetGVAttributesResponse")]
        System.Collections.Generic.List<VariableAttribute> GetGVAttributes(int variableId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGVAttributes", ReplyAction="http://tempuri.org/IAdministration/GetGVAttributesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<VariableAttribute>> GetGVAttributesAsync(int variableId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGVFolder", ReplyAction="http://tempuri.org/IAdministration/GetGVFolderResponse")]
        CFolder GetGVFolder(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGVFolder", ReplyAction="http://tempuri.org/IAdministration/GetGVFolderResponse")]
        System.Threading.Tasks.Task<CFolder> GetGVFolderAsync(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGVFolderByName", ReplyAction="http://tempuri.org/IAdministration/GetGVFolderByNameResponse")]
        CFolder GetGVFolderByName(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGVFolderByName", ReplyAction="http://tempuri.org/IAdministration/GetGVFolderByNameResponse")]
        System.Threading.Tasks.Task<CFolder> GetGVFolderByNameAsync(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGVAttribute", ReplyAction="http://tempuri.org/IAdministration/GetGVAttributeResponse")]
        VariableAttribute GetGVAttribute(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGVAttribute", ReplyAction="http://tempuri.org/IAdministration/GetGVAttributeResponse")]
        System.Threading.Tasks.Task<VariableAttribute> GetGVAttributeAsync(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UnassignGlobalVariableFromTimestamp", ReplyAction="http://tempuri.org/IAdministration/UnassignGlobalVariableFromTimestampResponse")]
        bool UnassignGlobalVariableFromTimestamp(int gvID, int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UnassignGlobalVariableFromTimestamp", ReplyAction="http://tempuri.org/IAdministration/UnassignGlobalVariableFromTimestampResponse")]
        System.Threading.Tasks.Task<bool> UnassignGlobalVariableFromTimestampAsync(int gvID, int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AssignGlobalVariableToTimestamp", ReplyAction="http://tempuri.org/IAdministration/AssignGlobalVariableToTimestampResponse")]
        bool AssignGlobalVariableToTimestamp(int gvID, int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AssignGlobalVariableToTimestamp", ReplyAction="http://tempuri.org/IAdministration/AssignGlobalVariableToTimestampResponse")]
        System.Threading.Tasks.Task<bool> AssignGlobalVariableToTimestampAsync(int gvID, int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTimestampsForGlobalVariable", ReplyAction="http://tempuri.org/IAdministration/GetTimestampsForGlobalVariableResponse")]
        System.Collections.Generic.List<string> GetTimestampsForGlobalVariable(int gvID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTimestampsForGlobalVariable", ReplyAction="http://tempuri.org/IAdministration/GetTimestampsForGlobalVariableResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetTimestampsForGlobalVariableAsync(int gvID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckGVFolderForAnyTimestampsAssigned", ReplyAction="http://tempuri.org/IAdministration/CheckGVFolderForAnyTimestampsAssignedResponse")]
        bool CheckGVFolderForAnyTimestampsAssigned(int gvFolderID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckGVFolderForAnyTimestampsAssigned", ReplyAction="http://tempuri.org/IAdministration/CheckGVFolderForAnyTimestampsAssignedResponse")]
        System.Threading.Tasks.Task<bool> CheckGVFolderForAnyTimestampsAssignedAsync(int gvFolderID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckParentFolderForFolder", ReplyAction="http://tempuri.org/IAdministration/CheckParentFolderForFolderResponse")]
        void CheckParentFolderForFolder(int directFolderId, System.Collections.Generic.List<int> Rights, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckParentFolderForFolder", ReplyAction="http://tempuri.org/IAdministration/CheckParentFolderForFolderResponse")]
        System.Threading.Tasks.Task CheckParentFolderForFolderAsync(int directFolderId, System.Collections.Generic.List<int> Rights, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/findScriptParentsAndCheckRights", ReplyAction="http://tempuri.org/IAdministration/findScriptParentsAndCheckRightsResponse")]
        void findScriptParentsAndCheckRights(int scriptId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/findScriptParentsAndCheckRights", ReplyAction="http://tempuri.org/IAdministration/findScriptParentsAndCheckRightsResponse")]
        System.Threading.Tasks.Task findScriptParentsAndCheckRightsAsync(int scriptId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getScriptFolders", ReplyAction="http://tempuri.org/IAdministration/getScriptFoldersResponse")]
        System.Collections.Generic.List<CScriptFolder> getScriptFolders(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getScriptFolders", ReplyAction="http://tempuri.org/IAdministration/getScriptFoldersResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CScriptFolder>> getScriptFoldersAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getScriptsForFolder", ReplyAction="http://tempuri.org/IAdministration/getScriptsForFolderResponse")]
        System.Collections.Generic.List<CScript> getScriptsForFolder(int folderID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getScriptsForFolder", ReplyAction="http://tempuri.org/IAdministration/getScriptsForFolderResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CScript>> getScriptsForFolderAsync(int folderID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddScriptFolder", ReplyAction="http://tempuri.org/IAdministration/AddScriptFolderResponse")]
        int AddScriptFolder(CScriptFolder folder, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddScriptFolder", ReplyAction="http://tempuri.org/IAdministration/AddScriptFolderResponse")]
        System.Threading.Tasks.Task<int> AddScriptFolderAsync(CScriptFolder folder, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditScriptFolder", ReplyAction="http://tempuri.org/IAdministration/EditScriptFolderResponse")]
        bool EditScriptFolder(CScriptFolder folder, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditScriptFolder", ReplyAction="http://tempuri.org/IAdministration/EditScriptFolderResponse")]
        System.Threading.Tasks.Task<bool> EditScriptFolderAsync(CScriptFolder folder, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddScript", ReplyAction="http://tempuri.org/IAdministration/AddScriptResponse")]
        int AddScript(CScript script, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddScript", ReplyAction="http://tempuri.org/IAdministration/AddScriptResponse")]
        System.Threading.Tasks.Task<int> AddScriptAsync(CScript script, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetReportingDataPaged", ReplyAction="http://tempuri.org/IAdministration/GetReportingDataPagedResponse")]
        ReportingData GetReportingDataPaged(string guid, int pageIndex, int pageSize, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetReportingDataPaged", ReplyAction="http://tempuri.org/IAdministration/GetReportingDataPagedResponse")]
        System.Threading.Tasks.Task<ReportingData> GetReportingDataPagedAsync(string guid, int pageIndex, int pageSize, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetReportingData", ReplyAction="http://tempuri.org/IAdministration/GetReportingDataResponse")]
        ReportingData GetReportingData(string guid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetReportingData", ReplyAction="http://tempuri.org/IAdministration/GetReportingDataResponse")]
        System.Threading.Tasks.Task<ReportingData> GetReportingDataAsync(string guid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRunParameters", ReplyAction="http://tempuri.org/IAdministration/GetRunParametersResponse")]
        byte[] GetRunParameters(string guid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRunParameters", ReplyAction="http://tempuri.org/IAdministration/GetRunParametersResponse")]
        System.Threading.Tasks.Task<byte[]> GetRunParametersAsync(string guid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSuccessfulVsFailedCount", ReplyAction="http://tempuri.org/IAdministration/GetSuccessfulVsFailedCountResponse")]
        System.Collections.Generic.Dictionary<string, int> GetSuccessfulVsFailedCount(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSuccessfulVsFailedCount", ReplyAction="http://tempuri.org/IAdministration/GetSuccessfulVsFailedCountResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetSuccessfulVsFailedCountAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWFIDBasedOnGuid", ReplyAction="http://tempuri.org/IAdministration/GetWFIDBasedOnGuidResponse")]
        int GetWFIDBasedOnGuid(string guid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWFIDBasedOnGuid", ReplyAction="http://tempuri.org/IAdministration/GetWFIDBasedOnGuidResponse")]
        System.Threading.Tasks.Task<int> GetWFIDBasedOnGuidAsync(string guid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWFLogsForTimestamp", ReplyAction="http://tempuri.org/IAdministration/GetWFLogsForTimestampResponse")]
        System.Collections.Generic.List<WorkflowLog> GetWFLogsForTimestamp(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWFLogsForTimestamp", ReplyAction="http://tempuri.org/IAdministration/GetWFLogsForTimestampResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowLog>> GetWFLogsForTimestampAsync(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ImportLogsForTimestamp", ReplyAction="http://tempuri.org/IAdministration/ImportLogsForTimestampResponse")]
        System.Collections.Generic.KeyValuePair<bool, System.Collections.Generic.List<WorkflowLog>> ImportLogsForTimestamp(int newTimestampId, System.Collections.Generic.List<WorkflowLog> wfLogs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ImportLogsForTimestamp", ReplyAction="http://tempuri.org/IAdministration/ImportLogsForTimestampResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.KeyValuePair<bool, System.Collections.Generic.List<WorkflowLog>>> ImportLogsForTimestampAsync(int newTimestampId, System.Collections.Generic.List<WorkflowLog> wfLogs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRoles", ReplyAction="http://tempuri.org/IAdministration/GetRolesResponse")]
        System.Collections.Generic.List<ApprovalRole> GetRoles(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRoles", ReplyAction="http://tempuri.org/IAdministration/GetRolesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalRole>> GetRolesAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddNewRole", ReplyAction="http://tempuri.org/IAdministration/AddNewRoleResponse")]
        bool AddNewRole(ApprovalRole role, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddNewRole", ReplyAction="http://tempuri.org/IAdministration/AddNewRoleResponse")]
        System.Threading.Tasks.Task<bool> AddNewRoleAsync(ApprovalRole role, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteRole", ReplyAction="http://tempuri.org/IAdministration/DeleteRoleResponse")]
        bool DeleteRole(ApprovalRole role, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteRole", ReplyAction="http://tempuri.org/IAdministration/DeleteRoleResponse")]
        System.Threading.Tasks.Task<bool> DeleteRoleAsync(ApprovalRole role, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditRole", ReplyAction="http://tempuri.org/IAdministration/EditRoleResponse")]
        bool EditRole(ApprovalRole role, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditRole", ReplyAction="http://tempuri.org/IAdministration/EditRoleResponse")]
        System.Threading.Tasks.Task<bool> EditRoleAsync(ApprovalRole role, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetIndexForRoleUser", ReplyAction="http://tempuri.org/IAdministration/SetIndexForRoleUserResponse")]
        bool SetIndexForRoleUser(int roleID, int userID, int orderIndex, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetIndexForRoleUser", ReplyAction="http://tempuri.org/IAdministration/SetIndexForRoleUserResponse")]
        System.Threading.Tasks.Task<bool> SetIndexForRoleUserAsync(int roleID, int userID, int orderIndex, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetIndexForRoleGroup", ReplyAction="http://tempuri.org/IAdministration/SetIndexForRoleGroupResponse")]
        bool SetIndexForRoleGroup(int roleID, int groupID, int orderIndex, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetIndexForRoleGroup", ReplyAction="http://tempuri.org/IAdministration/SetIndexForRoleGroupResponse")]
        System.Threading.Tasks.Task<bool> SetIndexForRoleGroupAsync(int roleID, int groupID, int orderIndex, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ToogleApproveByAll", ReplyAction="http://tempuri.org/IAdministration/ToogleApproveByAllResponse")]
        bool ToogleApproveByAll(bool approveByAll, int roleId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ToogleApproveByAll", ReplyAction="http://tempuri.org/IAdministration/ToogleApproveByAllResponse")]
        System.Threading.Tasks.Task<bool> ToogleApproveByAllAsync(bool approveByAll, int roleId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ToogleSequentialApproval", ReplyAction="http://tempuri.org/IAdministration/ToogleSequentialApprovalResponse")]
        bool ToogleSequentialApproval(bool sequentialApproval, int roleId, int delay, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ToogleSequentialApproval", ReplyAction="http://tempuri.org/IAdministration/ToogleSequentialApprovalResponse")]
        System.Threading.Tasks.Task<bool> ToogleSequentialApprovalAsync(bool sequentialApproval, int roleId, int delay, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsApprovalRoleUsed", ReplyAction="http://tempuri.org/IAdministration/IsApprovalRoleUsedResponse")]
        bool IsApprovalRoleUsed(ApprovalRole role, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsApprovalRoleUsed", ReplyAction="http://tempuri.org/IAdministration/IsApprovalRoleUsedResponse")]
        System.Threading.Tasks.Task<bool> IsApprovalRoleUsedAsync(ApprovalRole role, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetApprovalMappings", ReplyAction="http://tempuri.org/IAdministration/GetApprovalMappingsResponse")]
        System.Collections.Generic.List<ApprovalMapping> GetApprovalMappings(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetApprovalMappings", ReplyAction="http://tempuri.org/IAdministration/GetApprovalMappingsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalMapping>> GetApprovalMappingsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetApprovalMapping", ReplyAction="http://tempuri.org/IAdministration/GetApprovalMappingResponse")]
        ApprovalMapping GetApprovalMapping(int action_timestamp_ID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetApprovalMapping", ReplyAction="http://tempuri.org/IAdministration/GetApprovalMappingResponse")]
        System.Threading.Tasks.Task<ApprovalMapping> GetApprovalMappingAsync(int action_timestamp_ID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetApprovalMapping", ReplyAction="http://tempuri.org/IAdministration/SetApprovalMappingResponse")]
        bool SetApprovalMapping(ApprovalMapping amapping, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetApprovalMapping", ReplyAction="http://tempuri.org/IAdministration/SetApprovalMappingResponse")]
        System.Threading.Tasks.Task<bool> SetApprovalMappingAsync(ApprovalMapping amapping, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ResetApprovalMapping", ReplyAction="http://tempuri.org/IAdministration/ResetApprovalMappingResponse")]
        bool ResetApprovalMapping(int action_workflow_id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ResetApprovalMapping", ReplyAction="http://tempuri.org/IAdministration/ResetApprovalMappingResponse")]
        System.Threading.Tasks.Task<bool> ResetApprovalMappingAsync(int action_workflow_id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsTimeStampUsedInApprovalProcess", ReplyAction="http://tempuri.org/IAdministration/IsTimeStampUsedInApprovalProcessResponse")]
        bool IsTimeStampUsedInApprovalProcess(int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsTimeStampUsedInApprovalProcess", ReplyAction="http://tempuri.org/IAdministration/IsTimeStampUsedInApprovalProcessResponse")]
        System.Threading.Tasks.Task<bool> IsTimeStampUsedInApprovalProcessAsync(int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetActivityApprovalDetail", ReplyAction="http://tempuri.org/IAdministration/GetActivityApprovalDetailResponse")]
        Activity_Approval_Detail_DTO GetActivityApprovalDetail(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetActivityApprovalDetail", ReplyAction="http://tempuri.org/IAdministration/GetActivityApprovalDetailResponse")]
        System.Threading.Tasks.Task<Activity_Approval_Detail_DTO> GetActivityApprovalDetailAsync(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckGroupUsedInPermissions", ReplyAction="http://tempuri.org/IAdministration/CheckGroupUsedInPermissionsResponse")]
        bool CheckGroupUsedInPermissions(int groupID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckGroupUsedInPermissions", ReplyAction="http://tempuri.org/IAdministration/CheckGroupUsedInPermissionsResponse")]
        System.Threading.Tasks.Task<bool> CheckGroupUsedInPermissionsAsync(int groupID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPermissions", ReplyAction="http://tempuri.org/IAdministration/GetPermissionsResponse")]
        System.Collections.Generic.List<Permission> GetPermissions(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPermissions", ReplyAction="http://tempuri.org/IAdministration/GetPermissionsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Permission>> GetPermissionsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddNewPermission", ReplyAction="http://tempuri.org/IAdministration/AddNewPermissionResponse")]
        bool AddNewPermission(Permission PermissionToAdd, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddNewPermission", ReplyAction="http://tempuri.org/IAdministration/AddNewPermissionResponse")]
        System.Threading.Tasks.Task<bool> AddNewPermissionAsync(Permission PermissionToAdd, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeletePermission", ReplyAction="http://tempuri.org/IAdministration/DeletePermissionResponse")]
        bool DeletePermission(int permissionId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeletePermission", ReplyAction="http://tempuri.org/IAdministration/DeletePermissionResponse")]
        System.Threading.Tasks.Task<bool> DeletePermissionAsync(int permissionId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdatePermission", ReplyAction="http://tempuri.org/IAdministration/UpdatePermissionResponse")]
        bool UpdatePermission(Permission PermissionToEdit, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdatePermission", ReplyAction="http://tempuri.org/IAdministration/UpdatePermissionResponse")]
        System.Threading.Tasks.Task<bool> UpdatePermissionAsync(Permission PermissionToEdit, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ClearMappingCatPermission", ReplyAction="http://tempuri.org/IAdministration/ClearMappingCatPermissionResponse")]
        bool ClearMappingCatPermission(int idPermission, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ClearMappingCatPermission", ReplyAction="http://tempuri.org/IAdministration/ClearMappingCatPermissionResponse")]
        System.Threading.Tasks.Task<bool> ClearMappingCatPermissionAsync(int idPermission, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddMappingCatPermission", ReplyAction="http://tempuri.org/IAdministration/AddMappingCatPermissionResponse")]
        bool AddMappingCatPermission(int idPermission, int idCat, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddMappingCatPermission", ReplyAction="http://tempuri.org/IAdministration/AddMappingCatPermissionResponse")]
        System.Threading.Tasks.Task<bool> AddMappingCatPermissionAsync(int idPermission, int idCat, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMappedCategoriesForPermission", ReplyAction="http://tempuri.org/IAdministration/GetMappedCategoriesForPermissionResponse")]
        System.Collections.Generic.List<int> GetMappedCategoriesForPermission(int permissionId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMappedCategoriesForPermission", ReplyAction="http://tempuri.org/IAdministration/GetMappedCategoriesForPermissionResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<int>> GetMappedCategoriesForPermissionAsync(int permissionId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCSVReader", ReplyAction="http://tempuri.org/IAdministration/GetCSVReaderResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> GetCSVReader(string data, System.Collections.Generic.List<string> headers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCSVReader", ReplyAction="http://tempuri.org/IAdministration/GetCSVReaderResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>> GetCSVReaderAsync(string data, System.Collections.Generic.List<string> headers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SSHConnect", ReplyAction="http://tempuri.org/IAdministration/SSHConnectResponse")]
        bool SSHConnect(string machine, string username, string password, bool enableKeyboardInteractive, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SSHConnect", ReplyAction="http://tempuri.org/IAdministration/SSHConnectResponse")]
        System.Threading.Tasks.Task<bool> SSHConnectAsync(string machine, string username, string password, bool enableKeyboardInteractive, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SSHConnectWithCertificate", ReplyAction="http://tempuri.org/IAdministration/SSHConnectWithCertificateResponse")]
        bool SSHConnectWithCertificate(string machine, string username, int port, string passPhrase, string certificateContent, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SSHConnectWithCertificate", ReplyAction="http://tempuri.org/IAdministration/SSHConnectWithCertificateResponse")]
        System.Threading.Tasks.Task<bool> SSHConnectWithCertificateAsync(string machine, string username, int port, string passPhrase, string certificateContent, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EvaluateSSHScript", ReplyAction="http://tempuri.org/IAdministration/EvaluateSSHScriptResponse")]
        string EvaluateSSHScript(string script, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EvaluateSSHScript", ReplyAction="http://tempuri.org/IAdministration/EvaluateSSHScriptResponse")]
        System.Threading.Tasks.Task<string> EvaluateSSHScriptAsync(string script, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SSHDisconnect", ReplyAction="http://tempuri.org/IAdministration/SSHDisconnectResponse")]
        void SSHDisconnect(int tenatId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SSHDisconnect", ReplyAction="http://tempuri.org/IAdministration/SSHDisconnectResponse")]
        System.Threading.Tasks.Task SSHDisconnectAsync(int tenatId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EvaluateSSHPortal", ReplyAction="http://tempuri.org/IAdministration/EvaluateSSHPortalResponse")]
        string EvaluateSSHPortal(string machine, string username, string password, string script, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EvaluateSSHPortal", ReplyAction="http://tempuri.org/IAdministration/EvaluateSSHPortalResponse")]
        System.Threading.Tasks.Task<string> EvaluateSSHPortalAsync(string machine, string username, string password, string script, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EvaluateSSHPortalCertificate", ReplyAction="http://tempuri.org/IAdministration/EvaluateSSHPortalCertificateResponse")]
        string EvaluateSSHPortalCertificate(string machine, string username, string password, string script, string certificateContent, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EvaluateSSHPortalCertificate", ReplyAction="http://tempuri.org/IAdministration/EvaluateSSHPortalCertificateResponse")]
        System.Threading.Tasks.Task<string> EvaluateSSHPortalCertificateAsync(string machine, string username, string password, string script, string certificateContent, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAPIEndpoint", ReplyAction="http://tempuri.org/IAdministration/GetAPIEndpointResponse")]
        string GetAPIEndpoint();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAPIEndpoint", ReplyAction="http://tempuri.org/IAdministration/GetAPIEndpointResponse")]
        System.Threading.Tasks.Task<string> GetAPIEndpointAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAPIEndpointForMachine", ReplyAction="http://tempuri.org/IAdministration/GetAPIEndpointForMachineResponse")]
        string GetAPIEndpointForMachine(string machinename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAPIEndpointForMachine", ReplyAction="http://tempuri.org/IAdministration/GetAPIEndpointForMachineResponse")]
        System.Threading.Tasks.Task<string> GetAPIEndpointForMachineAsync(string machinename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddAPIEndpoint", ReplyAction="http://tempuri.org/IAdministration/AddAPIEndpointResponse")]
        bool AddAPIEndpoint(string machinename, string endpoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddAPIEndpoint", ReplyAction="http://tempuri.org/IAdministration/AddAPIEndpointResponse")]
        System.Threading.Tasks.Task<bool> AddAPIEndpointAsync(string machinename, string endpoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteAPIEndpoint", ReplyAction="http://tempuri.org/IAdministration/DeleteAPIEndpointResponse")]
        bool DeleteAPIEndpoint(string machinename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteAPIEndpoint", ReplyAction="http://tempuri.org/IAdministration/DeleteAPIEndpointResponse")]
        System.Threading.Tasks.Task<bool> DeleteAPIEndpointAsync(string machinename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EnableSSLRestAPI", ReplyAction="http://tempuri.org/IAdministration/EnableSSLRestAPIResponse")]
        bool EnableSSLRestAPI(string thumbprint, bool enable, string token, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EnableSSLRestAPI", ReplyAction="http://tempuri.org/IAdministration/EnableSSLRestAPIResponse")]
        System.Threading.Tasks.Task<bool> EnableSSLRestAPIAsync(string thumbprint, bool enable, string token, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DisableSSLWebService", ReplyAction="http://tempuri.org/IAdministration/DisableSSLWebServiceResponse")]
        bool DisableSSLWebService(System.Collections.Generic.List<WebserviceInstance> webservices, int tenantId, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Security.Cryptography.X509Certificates.StoreName storeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DisableSSLWebService", ReplyAction="http://tempuri.org/IAdministration/DisableSSLWebServiceResponse")]
        System.Threading.Tasks.Task<bool> DisableSSLWebServiceAsync(System.Collections.Generic.List<WebserviceInstance> webservices, int tenantId, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Security.Cryptography.X509Certificates.StoreName storeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EnableSSLWebService", ReplyAction="http://tempuri.org/IAdministration/EnableSSLWebServiceResponse")]
        bool EnableSSLWebService(System.Collections.Generic.List<WebserviceInstance> webservices, int tenantId, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Security.Cryptography.X509Certificates.StoreName storeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EnableSSLWebService", ReplyAction="http://tempuri.org/IAdministration/EnableSSLWebServiceResponse")]
        System.Threading.Tasks.Task<bool> EnableSSLWebServiceAsync(System.Collections.Generic.List<WebserviceInstance> webservices, int tenantId, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Security.Cryptography.X509Certificates.StoreName storeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AdministrationEnableSSL", ReplyAction="http://tempuri.org/IAdministration/AdministrationEnableSSLResponse")]
        bool AdministrationEnableSSL(string url, string port, bool enable, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCertificate, System.Security.Cryptography.X509Certificates.StoreName clientStoreName, System.Security.Cryptography.X509Certificates.StoreLocation clientStoreLocation, string clientThumbprint, string iissitename, int tenantId, string hostname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AdministrationEnableSSL", ReplyAction="http://tempuri.org/IAdministration/AdministrationEnableSSLResponse")]
        System.Threading.Tasks.Task<bool> AdministrationEnableSSLAsync(string url, string port, bool enable, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCertificate, System.Security.Cryptography.X509Certificates.StoreName clientStoreName, System.Security.Cryptography.X509Certificates.StoreLocation clientStoreLocation, string clientThumbprint, string iissitename, int tenantId, string hostname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateClientsURLS", ReplyAction="http://tempuri.org/IAdministration/UpdateClientsURLSResponse")]
        bool UpdateClientsURLS(int tenantId, bool enable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateClientsURLS", ReplyAction="http://tempuri.org/IAdministration/UpdateClientsURLSResponse")]
        System.Threading.Tasks.Task<bool> UpdateClientsURLSAsync(int tenantId, bool enable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetClients", ReplyAction="http://tempuri.org/IAdministration/GetClientsResponse")]
        System.Collections.Generic.List<Service_Portal_DTO> GetClients(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetClients", ReplyAction="http://tempuri.org/IAdministration/GetClientsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Service_Portal_DTO>> GetClientsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetClientFeatures", ReplyAction="http://tempuri.org/IAdministration/GetClientFeaturesResponse")]
        System.Collections.Generic.List<Service_Portal_Feature_DTO> GetClientFeatures(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetClientFeatures", ReplyAction="http://tempuri.org/IAdministration/GetClientFeaturesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Service_Portal_Feature_DTO>> GetClientFeaturesAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUserRightsForClientID", ReplyAction="http://tempuri.org/IAdministration/GetUserRightsForClientIDResponse")]
        System.Collections.Generic.List<Service_Portal_User_DTO> GetUserRightsForClientID(int clientID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUserRightsForClientID", ReplyAction="http://tempuri.org/IAdministration/GetUserRightsForClientIDResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Service_Portal_User_DTO>> GetUserRightsForClientIDAsync(int clientID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGroupRightsForClientID", ReplyAction="http://tempuri.org/IAdministration/GetGroupRightsForClientIDResponse")]
        System.Collections.Generic.List<Service_Portal_Group_DTO> GetGroupRightsForClientID(int clientID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGroupRightsForClientID", ReplyAction="http://tempuri.org/IAdministration/GetGroupRightsForClientIDResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Service_Portal_Group_DTO>> GetGroupRightsForClientIDAsync(int clientID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSettingsForClient", ReplyAction="http://tempuri.org/IAdministration/GetSettingsForClientResponse")]
        System.Collections.Generic.List<Service_Portal_Setting_DTO> GetSettingsForClient(int clientID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSettingsForClient", ReplyAction="http://tempuri.org/IAdministration/GetSettingsForClientResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Service_Portal_Setting_DTO>> GetSettingsForClientAsync(int clientID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAgents", ReplyAction="http://tempuri.org/IAdministration/GetAgentsResponse")]
        System.Collections.Generic.List<Agent_DTO> GetAgents(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAgents", ReplyAction="http://tempuri.org/IAdministration/GetAgentsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Agent_DTO>> GetAgentsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAgentsList", ReplyAction="http://tempuri.org/IAdministration/GetAgentsListResponse")]
        System.Collections.Generic.List<CAgent> GetAgentsList(int clientId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAgentsList", ReplyAction="http://tempuri.org/IAdministration/GetAgentsListResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CAgent>> GetAgentsListAsync(int clientId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSettingsForAgent", ReplyAction="http://tempuri.org/IAdministration/GetSettingsForAgentResponse")]
        System.Collections.Generic.List<CAgentSetting> GetSettingsForAgent(int agentID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSettingsForAgent", ReplyAction="http://tempuri.org/IAdministration/GetSettingsForAgentResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CAgentSetting>> GetSettingsForAgentAsync(int agentID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckClientExists", ReplyAction="http://tempuri.org/IAdministration/CheckClientExistsResponse")]
        bool CheckClientExists(string clientName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckClientExists", ReplyAction="http://tempuri.org/IAdministration/CheckClientExistsResponse")]
        System.Threading.Tasks.Task<bool> CheckClientExistsAsync(string clientName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ShowClientTabs", ReplyAction="http://tempuri.org/IAdministration/ShowClientTabsResponse")]
        bool ShowClientTabs(int id_portal, bool settings, bool security, bool agents, bool configuration, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ShowClientTabs", ReplyAction="http://tempuri.org/IAdministration/ShowClientTabsResponse")]
        System.Threading.Tasks.Task<bool> ShowClientTabsAsync(int id_portal, bool settings, bool security, bool agents, bool configuration, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertNewClient", ReplyAction="http://tempuri.org/IAdministration/InsertNewClientResponse")]
        int InsertNewClient(string clientName, string clientDescription, string clientHash, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertNewClient", ReplyAction="http://tempuri.org/IAdministration/InsertNewClientResponse")]
        System.Threading.Tasks.Task<int> InsertNewClientAsync(string clientName, string clientDescription, string clientHash, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteClient", ReplyAction="http://tempuri.org/IAdministration/DeleteClientResponse")]
        bool DeleteClient(string clientName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteClient", ReplyAction="http://tempuri.org/IAdministration/DeleteClientResponse")]
        System.Threading.Tasks.Task<bool> DeleteClientAsync(string clientName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckSettingExists", ReplyAction="http://tempuri.org/IAdministration/CheckSettingExistsResponse")]
        bool CheckSettingExists(string settingName, int clientID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckSettingExists", ReplyAction="http://tempuri.org/IAdministration/CheckSettingExistsResponse")]
        System.Threading.Tasks.Task<bool> CheckSettingExistsAsync(string settingName, int clientID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertNewSetting", ReplyAction="http://tempuri.org/IAdministration/InsertNewSettingResponse")]
        bool InsertNewSetting(int clientID, string clientSettingName, string clientSettingValue, string clientSettingDescription, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertNewSetting", ReplyAction="http://tempuri.org/IAdministration/InsertNewSettingResponse")]
        System.Threading.Tasks.Task<bool> InsertNewSettingAsync(int clientID, string clientSettingName, string clientSettingValue, string clientSettingDescription, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteSetting", ReplyAction="http://tempuri.org/IAdministration/DeleteSettingResponse")]
        bool DeleteSetting(int clientID, string settingName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteSetting", ReplyAction="http://tempuri.org/IAdministration/DeleteSettingResponse")]
        System.Threading.Tasks.Task<bool> DeleteSettingAsync(int clientID, string settingName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateClientRights", ReplyAction="http://tempuri.org/IAdministration/UpdateClientRightsResponse")]
        bool UpdateClientRights(int clientID, System.Collections.Generic.List<GroupUserBase> users, System.Collections.Generic.List<GroupUserBase> groups, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateClientRights", ReplyAction="http://tempuri.org/IAdministration/UpdateClientRightsResponse")]
        System.Threading.Tasks.Task<bool> UpdateClientRightsAsync(int clientID, System.Collections.Generic.List<GroupUserBase> users, System.Collections.Generic.List<GroupUserBase> groups, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateClient", ReplyAction="http://tempuri.org/IAdministration/UpdateClientResponse")]
        bool UpdateClient(int clientID, string clientName, string clientDescription, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateClient", ReplyAction="http://tempuri.org/IAdministration/UpdateClientResponse")]
        System.Threading.Tasks.Task<bool> UpdateClientAsync(int clientID, string clientName, string clientDescription, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateSetting", ReplyAction="http://tempuri.org/IAdministration/UpdateSettingResponse")]
        bool UpdateSetting(int clientID, string clientSettingName, string clientSettingValue, string clientSettingDescription, string oldName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateSetting", ReplyAction="http://tempuri.org/IAdministration/UpdateSettingResponse")]
        System.Threading.Tasks.Task<bool> UpdateSettingAsync(int clientID, string clientSettingName, string clientSettingValue, string clientSettingDescription, string oldName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveClientConfiguration", ReplyAction="http://tempuri.org/IAdministration/SaveClientConfigurationResponse")]
        bool SaveClientConfiguration(bool showClient, byte[] image, string clientURl, int clientID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveClientConfiguration", ReplyAction="http://tempuri.org/IAdministration/SaveClientConfigurationResponse")]
        System.Threading.Tasks.Task<bool> SaveClientConfigurationAsync(bool showClient, byte[] image, string clientURl, int clientID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetAsRestAPICLient", ReplyAction="http://tempuri.org/IAdministration/SetAsRestAPICLientResponse")]
        bool SetAsRestAPICLient(int clientID, string restAPIToken, int userID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetAsRestAPICLient", ReplyAction="http://tempuri.org/IAdministration/SetAsRestAPICLientResponse")]
        System.Threading.Tasks.Task<bool> SetAsRestAPICLientAsync(int clientID, string restAPIToken, int userID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RemoveRestAPIToken", ReplyAction="http://tempuri.org/IAdministration/RemoveRestAPITokenResponse")]
        bool RemoveRestAPIToken(int clientID, int userID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RemoveRestAPIToken", ReplyAction="http://tempuri.org/IAdministration/RemoveRestAPITokenResponse")]
        System.Threading.Tasks.Task<bool> RemoveRestAPITokenAsync(int clientID, int userID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMaxClientID", ReplyAction="http://tempuri.org/IAdministration/GetMaxClientIDResponse")]
        int GetMaxClientID(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMaxClientID", ReplyAction="http://tempuri.org/IAdministration/GetMaxClientIDResponse")]
        System.Threading.Tasks.Task<int> GetMaxClientIDAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMaxAgentID", ReplyAction="http://tempuri.org/IAdministration/GetMaxAgentIDResponse")]
        int GetMaxAgentID(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMaxAgentID", ReplyAction="http://tempuri.org/IAdministration/GetMaxAgentIDResponse")]
        System.Threading.Tasks.Task<int> GetMaxAgentIDAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckAgentExists", ReplyAction="http://tempuri.org/IAdministration/CheckAgentExistsResponse")]
        bool CheckAgentExists(string agentName, int clientid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckAgentExists", ReplyAction="http://tempuri.org/IAdministration/CheckAgentExistsResponse")]
        System.Threading.Tasks.Task<bool> CheckAgentExistsAsync(string agentName, int clientid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertAgent", ReplyAction="http://tempuri.org/IAdministration/InsertAgentResponse")]
        int InsertAgent(string agentDescription, string agentHash, string agentName, int clientId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertAgent", ReplyAction="http://tempuri.org/IAdministration/InsertAgentResponse")]
        System.Threading.Tasks.Task<int> InsertAgentAsync(string agentDescription, string agentHash, string agentName, int clientId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteAgent", ReplyAction="http://tempuri.org/IAdministration/DeleteAgentResponse")]
        bool DeleteAgent(int agentId, int clientId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteAgent", ReplyAction="http://tempuri.org/IAdministration/DeleteAgentResponse")]
        System.Threading.Tasks.Task<bool> DeleteAgentAsync(int agentId, int clientId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertAgentSetting", ReplyAction="http://tempuri.org/IAdministration/InsertAgentSettingResponse")]
        bool InsertAgentSetting(CAgentSetting setting, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertAgentSetting", ReplyAction="http://tempuri.org/IAdministration/InsertAgentSettingResponse")]
        System.Threading.Tasks.Task<bool> InsertAgentSettingAsync(CAgentSetting setting, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteAgentSetting", ReplyAction="http://tempuri.org/IAdministration/DeleteAgentSettingResponse")]
        bool DeleteAgentSetting(CAgentSetting setting, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteAgentSetting", ReplyAction="http://tempuri.org/IAdministration/DeleteAgentSettingResponse")]
        System.Threading.Tasks.Task<bool> DeleteAgentSettingAsync(CAgentSetting setting, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAgentIdForName", ReplyAction="http://tempuri.org/IAdministration/GetAgentIdForNameResponse")]
        int GetAgentIdForName(string agentName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAgentIdForName", ReplyAction="http://tempuri.org/IAdministration/GetAgentIdForNameResponse")]
        System.Threading.Tasks.Task<int> GetAgentIdForNameAsync(string agentName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateAgent", ReplyAction="http://tempuri.org/IAdministration/UpdateAgentResponse")]
        bool UpdateAgent(CAgent agent, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateAgent", ReplyAction="http://tempuri.org/IAdministration/UpdateAgentResponse")]
        System.Threading.Tasks.Task<bool> UpdateAgentAsync(CAgent agent, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateAgentSetting", ReplyAction="http://tempuri.org/IAdministration/UpdateAgentSettingResponse")]
        bool UpdateAgentSetting(CAgentSetting setting, string oldName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateAgentSetting", ReplyAction="http://tempuri.org/IAdministration/UpdateAgentSettingResponse")]
        System.Threading.Tasks.Task<bool> UpdateAgentSettingAsync(CAgentSetting setting, string oldName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetClientsData", ReplyAction="http://tempuri.org/IAdministration/GetClientsDataResponse")]
        System.Collections.Generic.List<CClient> GetClientsData(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetClientsData", ReplyAction="http://tempuri.org/IAdministration/GetClientsDataResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CClient>> GetClientsDataAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetDebugMode", ReplyAction="http://tempuri.org/IAdministration/SetDebugModeResponse")]
        bool SetDebugMode(bool debugMode, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetDebugMode", ReplyAction="http://tempuri.org/IAdministration/SetDebugModeResponse")]
        System.Threading.Tasks.Task<bool> SetDebugModeAsync(bool debugMode, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetClientSettingValue", ReplyAction="http://tempuri.org/IAdministration/GetClientSettingValueResponse")]
        string GetClientSettingValue(int clientID, string clientSettingName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetClientSettingValue", ReplyAction="http://tempuri.org/IAdministration/GetClientSettingValueResponse")]
        System.Threading.Tasks.Task<string> GetClientSettingValueAsync(int clientID, string clientSettingName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetClientIDForHash", ReplyAction="http://tempuri.org/IAdministration/GetClientIDForHashResponse")]
        int GetClientIDForHash(string clientHash, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetClientIDForHash", ReplyAction="http://tempuri.org/IAdministration/GetClientIDForHashResponse")]
        System.Threading.Tasks.Task<int> GetClientIDForHashAsync(string clientHash, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetClientIDForName", ReplyAction="http://tempuri.org/IAdministration/GetClientIDForNameResponse")]
        int GetClientIDForName(string clientName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetClientIDForName", ReplyAction="http://tempuri.org/IAdministration/GetClientIDForNameResponse")]
        System.Threading.Tasks.Task<int> GetClientIDForNameAsync(string clientName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAgentSetting", ReplyAction="http://tempuri.org/IAdministration/GetAgentSettingResponse")]
        string GetAgentSetting(string clientHash, string agentHash, string settingName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAgentSetting", ReplyAction="http://tempuri.org/IAdministration/GetAgentSettingResponse")]
        System.Threading.Tasks.Task<string> GetAgentSettingAsync(string clientHash, string agentHash, string settingName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUsersInGroup", ReplyAction="http://tempuri.org/IAdministration/GetUsersInGroupResponse")]
        System.Collections.Generic.List<string> GetUsersInGroup(string sGroup, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUsersInGroup", ReplyAction="http://tempuri.org/IAdministration/GetUsersInGroupResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetUsersInGroupAsync(string sGroup, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveRequestData", ReplyAction="http://tempuri.org/IAdministration/SaveRequestDataResponse")]
        bool SaveRequestData(string requester, string owner, System.DateTime timestamp, string share_name, string accessType, string link, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveRequestData", ReplyAction="http://tempuri.org/IAdministration/SaveRequestDataResponse")]
        System.Threading.Tasks.Task<bool> SaveRequestDataAsync(string requester, string owner, System.DateTime timestamp, string share_name, string accessType, string link, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateGroupChildNames", ReplyAction="http://tempuri.org/IAdministration/UpdateGroupChildNamesResponse")]
        bool UpdateGroupChildNames(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateGroupChildNames", ReplyAction="http://tempuri.org/IAdministration/UpdateGroupChildNamesResponse")]
        System.Threading.Tasks.Task<bool> UpdateGroupChildNamesAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetConnectionStringForSql", ReplyAction="http://tempuri.org/IAdministration/SetConnectionStringForSqlResponse")]
        bool SetConnectionStringForSql(string setValue, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetConnectionStringForSql", ReplyAction="http://tempuri.org/IAdministration/SetConnectionStringForSqlResponse")]
        System.Threading.Tasks.Task<bool> SetConnectionStringForSqlAsync(string setValue, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetMasterConnectionStringForSql", ReplyAction="http://tempuri.org/IAdministration/SetMasterConnectionStringForSqlResponse")]
        bool SetMasterConnectionStringForSql(string setValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetMasterConnectionStringForSql", ReplyAction="http://tempuri.org/IAdministration/SetMasterConnectionStringForSqlResponse")]
        System.Threading.Tasks.Task<bool> SetMasterConnectionStringForSqlAsync(string setValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetConnectionStringForSql", ReplyAction="http://tempuri.org/IAdministration/GetConnectionStringForSqlResponse")]
        string GetConnectionStringForSql();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetConnectionStringForSql", ReplyAction="http://tempuri.org/IAdministration/GetConnectionStringForSqlResponse")]
        System.Threading.Tasks.Task<string> GetConnectionStringForSqlAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMasterConnectionString", ReplyAction="http://tempuri.org/IAdministration/GetMasterConnectionStringResponse")]
        string GetMasterConnectionString();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMasterConnectionString", ReplyAction="http://tempuri.org/IAdministration/GetMasterConnectionStringResponse")]
        System.Threading.Tasks.Task<string> GetMasterConnectionStringAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSettingValue", ReplyAction="http://tempuri.org/IAdministration/GetSettingValueResponse")]
        string GetSettingValue(SETTING settingName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSettingValue", ReplyAction="http://tempuri.org/IAdministration/GetSettingValueResponse")]
        System.Threading.Tasks.Task<string> GetSettingValueAsync(SETTING settingName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetJWTToken", ReplyAction="http://tempuri.org/IAdministration/SetJWTTokenResponse")]
        bool SetJWTToken(string jwt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetJWTToken", ReplyAction="http://tempuri.org/IAdministration/SetJWTTokenResponse")]
        System.Threading.Tasks.Task<bool> SetJWTTokenAsync(string jwt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetJWTToken", ReplyAction="http://tempuri.org/IAdministration/GetJWTTokenResponse")]
        string GetJWTToken();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetJWTToken", ReplyAction="http://tempuri.org/IAdministration/GetJWTTokenResponse")]
        System.Threading.Tasks.Task<string> GetJWTTokenAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLDAPValue", ReplyAction="http://tempuri.org/IAdministration/GetLDAPValueResponse")]
        ADDomain GetLDAPValue(string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLDAPValue", ReplyAction="http://tempuri.org/IAdministration/GetLDAPValueResponse")]
        System.Threading.Tasks.Task<ADDomain> GetLDAPValueAsync(string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetSettingValue", ReplyAction="http://tempuri.org/IAdministration/SetSettingValueResponse")]
        bool SetSettingValue(SETTING settingName, string settingValue, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetSettingValue", ReplyAction="http://tempuri.org/IAdministration/SetSettingValueResponse")]
        System.Threading.Tasks.Task<bool> SetSettingValueAsync(SETTING settingName, string settingValue, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddOrUpdateUserColor", ReplyAction="http://tempuri.org/IAdministration/AddOrUpdateUserColorResponse")]
        bool AddOrUpdateUserColor(string fullusername, string color, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddOrUpdateUserColor", ReplyAction="http://tempuri.org/IAdministration/AddOrUpdateUserColorResponse")]
        System.Threading.Tasks.Task<bool> AddOrUpdateUserColorAsync(string fullusername, string color, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteUserColorSettings", ReplyAction="http://tempuri.org/IAdministration/DeleteUserColorSettingsResponse")]
        bool DeleteUserColorSettings(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteUserColorSettings", ReplyAction="http://tempuri.org/IAdministration/DeleteUserColorSettingsResponse")]
        System.Threading.Tasks.Task<bool> DeleteUserColorSettingsAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUserColor", ReplyAction="http://tempuri.org/IAdministration/GetUserColorResponse")]
        string GetUserColor(string fullusername, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUserColor", ReplyAction="http://tempuri.org/IAdministration/GetUserColorResponse")]
        System.Threading.Tasks.Task<string> GetUserColorAsync(string fullusername, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLicense", ReplyAction="http://tempuri.org/IAdministration/GetLicenseResponse")]
        LicenseInfo GetLicense(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLicense", ReplyAction="http://tempuri.org/IAdministration/GetLicenseResponse")]
        System.Threading.Tasks.Task<LicenseInfo> GetLicenseAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ActivateDCenterLicense", ReplyAction="http://tempuri.org/IAdministration/ActivateDCenterLicenseResponse")]
        void ActivateDCenterLicense(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ActivateDCenterLicense", ReplyAction="http://tempuri.org/IAdministration/ActivateDCenterLicenseResponse")]
        System.Threading.Tasks.Task ActivateDCenterLicenseAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsDCenterLicensed", ReplyAction="http://tempuri.org/IAdministration/IsDCenterLicensedResponse")]
        bool IsDCenterLicensed(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsDCenterLicensed", ReplyAction="http://tempuri.org/IAdministration/IsDCenterLicensedResponse")]
        System.Threading.Tasks.Task<bool> IsDCenterLicensedAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsDCenterDependent", ReplyAction="http://tempuri.org/IAdministration/IsDCenterDependentResponse")]
        bool IsDCenterDependent(string dependencies, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsDCenterDependent", ReplyAction="http://tempuri.org/IAdministration/IsDCenterDependentResponse")]
        System.Threading.Tasks.Task<bool> IsDCenterDependentAsync(string dependencies, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TestLicenseFile", ReplyAction="http://tempuri.org/IAdministration/TestLicenseFileResponse")]
        string TestLicenseFile(string licenseBody, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TestLicenseFile", ReplyAction="http://tempuri.org/IAdministration/TestLicenseFileResponse")]
        System.Threading.Tasks.Task<string> TestLicenseFileAsync(string licenseBody, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertRuntimeBinding", ReplyAction="http://tempuri.org/IAdministration/InsertRuntimeBindingResponse")]
        string InsertRuntimeBinding(int runtimeType, string runtimeGroup, string runtimeEndpoint, string user, string password, string domain, string returnString, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertRuntimeBinding", ReplyAction="http://tempuri.org/IAdministration/InsertRuntimeBindingResponse")]
        System.Threading.Tasks.Task<string> InsertRuntimeBindingAsync(int runtimeType, string runtimeGroup, string runtimeEndpoint, string user, string password, string domain, string returnString, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RemoveRuntimeBinding", ReplyAction="http://tempuri.org/IAdministration/RemoveRuntimeBindingResponse")]
        bool RemoveRuntimeBinding(string endpoint, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RemoveRuntimeBinding", ReplyAction="http://tempuri.org/IAdministration/RemoveRuntimeBindingResponse")]
        System.Threading.Tasks.Task<bool> RemoveRuntimeBindingAsync(string endpoint, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeBindingsInstaller", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeBindingsInstallerResponse")]
        string GetRuntimeBindingsInstaller(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeBindingsInstaller", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeBindingsInstallerResponse")]
        System.Threading.Tasks.Task<string> GetRuntimeBindingsInstallerAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWfIdsForName", ReplyAction="http://tempuri.org/IAdministration/GetWfIdsForNameResponse")]
        System.Collections.Generic.KeyValuePair<int, int> GetWfIdsForName(string filename, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWfIdsForName", ReplyAction="http://tempuri.org/IAdministration/GetWfIdsForNameResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.KeyValuePair<int, int>> GetWfIdsForNameAsync(string filename, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateTenantsList", ReplyAction="http://tempuri.org/IAdministration/UpdateTenantsListResponse")]
        void UpdateTenantsList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateTenantsList", ReplyAction="http://tempuri.org/IAdministration/UpdateTenantsListResponse")]
        System.Threading.Tasks.Task UpdateTenantsListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UserHasRightsToChangeTenantDb", ReplyAction="http://tempuri.org/IAdministration/UserHasRightsToChangeTenantDbResponse")]
        bool UserHasRightsToChangeTenantDb(string userAcc, string domain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UserHasRightsToChangeTenantDb", ReplyAction="http://tempuri.org/IAdministration/UserHasRightsToChangeTenantDbResponse")]
        System.Threading.Tasks.Task<bool> UserHasRightsToChangeTenantDbAsync(string userAcc, string domain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTenantsCount", ReplyAction="http://tempuri.org/IAdministration/GetTenantsCountResponse")]
        int GetTenantsCount(string userAcc, string domain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTenantsCount", ReplyAction="http://tempuri.org/IAdministration/GetTenantsCountResponse")]
        System.Threading.Tasks.Task<int> GetTenantsCountAsync(string userAcc, string domain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TenantNameExists", ReplyAction="http://tempuri.org/IAdministration/TenantNameExistsResponse")]
        bool TenantNameExists(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TenantNameExists", ReplyAction="http://tempuri.org/IAdministration/TenantNameExistsResponse")]
        System.Threading.Tasks.Task<bool> TenantNameExistsAsync(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTenantsList", ReplyAction="http://tempuri.org/IAdministration/GetTenantsListResponse")]
        System.Collections.Generic.List<CTenant> GetTenantsList(string loggedUser, string domain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTenantsList", ReplyAction="http://tempuri.org/IAdministration/GetTenantsListResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CTenant>> GetTenantsListAsync(string loggedUser, string domain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTenants", ReplyAction="http://tempuri.org/IAdministration/GetTenantsResponse")]
        System.Collections.Generic.List<Tenant_DTO> GetTenants(string loggedUser, string domain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTenants", ReplyAction="http://tempuri.org/IAdministration/GetTenantsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Tenant_DTO>> GetTenantsAsync(string loggedUser, string domain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAllTenants", ReplyAction="http://tempuri.org/IAdministration/GetAllTenantsResponse")]
        System.Collections.Generic.Dictionary<int, string> GetAllTenants(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAllTenants", ReplyAction="http://tempuri.org/IAdministration/GetAllTenantsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> GetAllTenantsAsync(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTenantsByName", ReplyAction="http://tempuri.org/IAdministration/GetTenantsByNameResponse")]
        System.Collections.Generic.Dictionary<int, string> GetTenantsByName(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTenantsByName", ReplyAction="http://tempuri.org/IAdministration/GetTenantsByNameResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> GetTenantsByNameAsync(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTenantIdByName", ReplyAction="http://tempuri.org/IAdministration/GetTenantIdByNameResponse")]
        System.Nullable<int> GetTenantIdByName(string name, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTenantIdByName", ReplyAction="http://tempuri.org/IAdministration/GetTenantIdByNameResponse")]
        System.Threading.Tasks.Task<System.Nullable<int>> GetTenantIdByNameAsync(string name, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertAgentForTenant", ReplyAction="http://tempuri.org/IAdministration/InsertAgentForTenantResponse")]
        int InsertAgentForTenant(string token, string agentName, string endpoint, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertAgentForTenant", ReplyAction="http://tempuri.org/IAdministration/InsertAgentForTenantResponse")]
        System.Threading.Tasks.Task<int> InsertAgentForTenantAsync(string token, string agentName, string endpoint, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertLinuxAgentForTenant", ReplyAction="http://tempuri.org/IAdministration/InsertLinuxAgentForTenantResponse")]
        int InsertLinuxAgentForTenant(string token, string agentName, string endpoint, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertLinuxAgentForTenant", ReplyAction="http://tempuri.org/IAdministration/InsertLinuxAgentForTenantResponse")]
        System.Threading.Tasks.Task<int> InsertLinuxAgentForTenantAsync(string token, string agentName, string endpoint, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteAgentFromTenantMaster", ReplyAction="http://tempuri.org/IAdministration/DeleteAgentFromTenantMasterResponse")]
        bool DeleteAgentFromTenantMaster(string token, int agentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteAgentFromTenantMaster", ReplyAction="http://tempuri.org/IAdministration/DeleteAgentFromTenantMasterResponse")]
        System.Threading.Tasks.Task<bool> DeleteAgentFromTenantMasterAsync(string token, int agentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DropTenantsDBs", ReplyAction="http://tempuri.org/IAdministration/DropTenantsDBsResponse")]
        string DropTenantsDBs(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DropTenantsDBs", ReplyAction="http://tempuri.org/IAdministration/DropTenantsDBsResponse")]
        System.Threading.Tasks.Task<string> DropTenantsDBsAsync(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetUsersForTenant", ReplyAction="http://tempuri.org/IAdministration/SetUsersForTenantResponse")]
        bool SetUsersForTenant(System.Collections.Generic.List<User_DTO> users, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetUsersForTenant", ReplyAction="http://tempuri.org/IAdministration/SetUsersForTenantResponse")]
        System.Threading.Tasks.Task<bool> SetUsersForTenantAsync(System.Collections.Generic.List<User_DTO> users, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RemoveUserFromTenant", ReplyAction="http://tempuri.org/IAdministration/RemoveUserFromTenantResponse")]
        bool RemoveUserFromTenant(User_DTO user, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RemoveUserFromTenant", ReplyAction="http://tempuri.org/IAdministration/RemoveUserFromTenantResponse")]
        System.Threading.Tasks.Task<bool> RemoveUserFromTenantAsync(User_DTO user, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUnassignedAgents", ReplyAction="http://tempuri.org/IAdministration/GetUnassignedAgentsResponse")]
        System.Collections.Generic.List<Agents_DTO> GetUnassignedAgents();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUnassignedAgents", ReplyAction="http://tempuri.org/IAdministration/GetUnassignedAgentsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Agents_DTO>> GetUnassignedAgentsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddAgentTenantMapping", ReplyAction="http://tempuri.org/IAdministration/AddAgentTenantMappingResponse")]
        bool AddAgentTenantMapping(Agents_DTO agent, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddAgentTenantMapping", ReplyAction="http://tempuri.org/IAdministration/AddAgentTenantMappingResponse")]
        System.Threading.Tasks.Task<bool> AddAgentTenantMappingAsync(Agents_DTO agent, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RemoteAgentTenantMapping", ReplyAction="http://tempuri.org/IAdministration/RemoteAgentTenantMappingResponse")]
        bool RemoteAgentTenantMapping(int agentId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RemoteAgentTenantMapping", ReplyAction="http://tempuri.org/IAdministration/RemoteAgentTenantMappingResponse")]
        System.Threading.Tasks.Task<bool> RemoteAgentTenantMappingAsync(int agentId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDataSources", ReplyAction="http://tempuri.org/IAdministration/GetDataSourcesResponse")]
        System.Collections.Generic.List<string> GetDataSources(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDataSources", ReplyAction="http://tempuri.org/IAdministration/GetDataSourcesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetDataSourcesAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddTenant", ReplyAction="http://tempuri.org/IAdministration/AddTenantResponse")]
        int AddTenant(CTenant tenantToAdd, Database_DTO db, byte[] logo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddTenant", ReplyAction="http://tempuri.org/IAdministration/AddTenantResponse")]
        System.Threading.Tasks.Task<int> AddTenantAsync(CTenant tenantToAdd, Database_DTO db, byte[] logo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditTenant", ReplyAction="http://tempuri.org/IAdministration/EditTenantResponse")]
        bool EditTenant(int tenantId, string tenantName, byte[] image);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditTenant", ReplyAction="http://tempuri.org/IAdministration/EditTenantResponse")]
        System.Threading.Tasks.Task<bool> EditTenantAsync(int tenantId, string tenantName, byte[] image);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSQLDatabases", ReplyAction="http://tempuri.org/IAdministration/GetSQLDatabasesResponse")]
        System.Collections.Generic.List<string> GetSQLDatabases(string serverName, SQLConfiguration config, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSQLDatabases", ReplyAction="http://tempuri.org/IAdministration/GetSQLDatabasesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetSQLDatabasesAsync(string serverName, SQLConfiguration config, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TestSQLConfiguration", ReplyAction="http://tempuri.org/IAdministration/TestSQLConfigurationResponse")]
        bool TestSQLConfiguration(string serverName, SQLConfiguration config, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TestSQLConfiguration", ReplyAction="http://tempuri.org/IAdministration/TestSQLConfigurationResponse")]
        System.Threading.Tasks.Task<bool> TestSQLConfigurationAsync(string serverName, SQLConfiguration config, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ComposeAndRunSQLScript", ReplyAction="http://tempuri.org/IAdministration/ComposeAndRunSQLScriptResponse")]
        bool ComposeAndRunSQLScript(CTenant tenant, SQLConfiguration config, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ComposeAndRunSQLScript", ReplyAction="http://tempuri.org/IAdministration/ComposeAndRunSQLScriptResponse")]
        System.Threading.Tasks.Task<bool> ComposeAndRunSQLScriptAsync(CTenant tenant, SQLConfiguration config, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ComposeAndRunApprovalScript", ReplyAction="http://tempuri.org/IAdministration/ComposeAndRunApprovalScriptResponse")]
        bool ComposeAndRunApprovalScript(CTenant tenant, SQLConfiguration config, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ComposeAndRunApprovalScript", ReplyAction="http://tempuri.org/IAdministration/ComposeAndRunApprovalScriptResponse")]
        System.Threading.Tasks.Task<bool> ComposeAndRunApprovalScriptAsync(CTenant tenant, SQLConfiguration config, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RemoveTenant", ReplyAction="http://tempuri.org/IAdministration/RemoveTenantResponse")]
        bool RemoveTenant(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RemoveTenant", ReplyAction="http://tempuri.org/IAdministration/RemoveTenantResponse")]
        System.Threading.Tasks.Task<bool> RemoveTenantAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLogoByTenantId", ReplyAction="http://tempuri.org/IAdministration/GetLogoByTenantIdResponse")]
        byte[] GetLogoByTenantId(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLogoByTenantId", ReplyAction="http://tempuri.org/IAdministration/GetLogoByTenantIdResponse")]
        System.Threading.Tasks.Task<byte[]> GetLogoByTenantIdAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ClearLogsOlderThan", ReplyAction="http://tempuri.org/IAdministration/ClearLogsOlderThanResponse")]
        bool ClearLogsOlderThan(System.DateTime clearDate, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ClearLogsOlderThan", ReplyAction="http://tempuri.org/IAdministration/ClearLogsOlderThanResponse")]
        System.Threading.Tasks.Task<bool> ClearLogsOlderThanAsync(System.DateTime clearDate, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLogData", ReplyAction="http://tempuri.org/IAdministration/GetLogDataResponse")]
        System.Collections.Generic.List<Log_DTO> GetLogData(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLogData", ReplyAction="http://tempuri.org/IAdministration/GetLogDataResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Log_DTO>> GetLogDataAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LogException", ReplyAction="http://tempuri.org/IAdministration/LogExceptionResponse")]
        void LogException(LoggingDetail log, string client, string Message, RALVIDOR.Exceptions.SerializableException ex, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LogException", ReplyAction="http://tempuri.org/IAdministration/LogExceptionResponse")]
        System.Threading.Tasks.Task LogExceptionAsync(LoggingDetail log, string client, string Message, RALVIDOR.Exceptions.SerializableException ex, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LogInfo", ReplyAction="http://tempuri.org/IAdministration/LogInfoResponse")]
        void LogInfo(LoggingDetail log, string client, string username, string Message, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LogInfo", ReplyAction="http://tempuri.org/IAdministration/LogInfoResponse")]
        System.Threading.Tasks.Task LogInfoAsync(LoggingDetail log, string client, string username, string Message, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EvaluateSQLParameter", ReplyAction="http://tempuri.org/IAdministration/EvaluateSQLParameterResponse")]
        System.Collections.Generic.List<string> EvaluateSQLParameter(string sCnString, string sCmd, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EvaluateSQLParameter", ReplyAction="http://tempuri.org/IAdministration/EvaluateSQLParameterResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> EvaluateSQLParameterAsync(string sCnString, string sCmd, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/PreviewADValues", ReplyAction="http://tempuri.org/IAdministration/PreviewADValuesResponse")]
        System.Collections.Generic.List<string> PreviewADValues(string sCn, string sFilter, string sAttrib, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/PreviewADValues", ReplyAction="http://tempuri.org/IAdministration/PreviewADValuesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> PreviewADValuesAsync(string sCn, string sFilter, string sAttrib, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/PreviewADValuesWithDisplay", ReplyAction="http://tempuri.org/IAdministration/PreviewADValuesWithDisplayResponse")]
        System.Collections.Generic.List<System.Tuple<string, string>> PreviewADValuesWithDisplay(string sCn, string sFilter, string sAttrib, string displayValueType, string sentValueType, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/PreviewADValuesWithDisplay", ReplyAction="http://tempuri.org/IAdministration/PreviewADValuesWithDisplayResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<System.Tuple<string, string>>> PreviewADValuesWithDisplayAsync(string sCn, string sFilter, string sAttrib, string displayValueType, string sentValueType, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RunPSScript", ReplyAction="http://tempuri.org/IAdministration/RunPSScriptResponse")]
        string RunPSScript(string sScript, int tenantId, string serverName, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RunPSScript", ReplyAction="http://tempuri.org/IAdministration/RunPSScriptResponse")]
        System.Threading.Tasks.Task<string> RunPSScriptAsync(string sScript, int tenantId, string serverName, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ExecutePSS", ReplyAction="http://tempuri.org/IAdministration/ExecutePSSResponse")]
        System.Collections.Generic.List<string> ExecutePSS(string script, int tenantId, string serverName, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ExecutePSS", ReplyAction="http://tempuri.org/IAdministration/ExecutePSSResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> ExecutePSSAsync(string script, int tenantId, string serverName, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ExecutePSSGrid", ReplyAction="http://tempuri.org/IAdministration/ExecutePSSGridResponse")]
        System.Collections.Generic.List<string> ExecutePSSGrid(string script, System.Collections.Generic.List<string> columns, string separator, int tenantId, string serverName, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ExecutePSSGrid", ReplyAction="http://tempuri.org/IAdministration/ExecutePSSGridResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> ExecutePSSGridAsync(string script, System.Collections.Generic.List<string> columns, string separator, int tenantId, string serverName, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EvaluateWMIQueryToString", ReplyAction="http://tempuri.org/IAdministration/EvaluateWMIQueryToStringResponse")]
        string EvaluateWMIQueryToString(string user, string password, string machine, string query, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EvaluateWMIQueryToString", ReplyAction="http://tempuri.org/IAdministration/EvaluateWMIQueryToStringResponse")]
        System.Threading.Tasks.Task<string> EvaluateWMIQueryToStringAsync(string user, string password, string machine, string query, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EvaluateWMIQueryToList", ReplyAction="http://tempuri.org/IAdministration/EvaluateWMIQueryToListResponse")]
        System.Collections.Generic.List<string> EvaluateWMIQueryToList(string user, string password, string machine, string query, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EvaluateWMIQueryToList", ReplyAction="http://tempuri.org/IAdministration/EvaluateWMIQueryToListResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> EvaluateWMIQueryToListAsync(string user, string password, string machine, string query, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TestVMHVConnection", ReplyAction="http://tempuri.org/IAdministration/TestVMHVConnectionResponse")]
        bool TestVMHVConnection(string sCnString, string sUser, string sPass, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TestVMHVConnection", ReplyAction="http://tempuri.org/IAdministration/TestVMHVConnectionResponse")]
        System.Threading.Tasks.Task<bool> TestVMHVConnectionAsync(string sCnString, string sUser, string sPass, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TestVMConnection", ReplyAction="http://tempuri.org/IAdministration/TestVMConnectionResponse")]
        bool TestVMConnection(string sCnString, string sUser, string sPass, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TestVMConnection", ReplyAction="http://tempuri.org/IAdministration/TestVMConnectionResponse")]
        System.Threading.Tasks.Task<bool> TestVMConnectionAsync(string sCnString, string sUser, string sPass, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVMHVList", ReplyAction="http://tempuri.org/IAdministration/GetVMHVListResponse")]
        System.Collections.Generic.List<VMItem> GetVMHVList(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVMHVList", ReplyAction="http://tempuri.org/IAdministration/GetVMHVListResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<VMItem>> GetVMHVListAsync(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TestVMXenConnection", ReplyAction="http://tempuri.org/IAdministration/TestVMXenConnectionResponse")]
        bool TestVMXenConnection(string sCnString, int port, string sUser, string sPass, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TestVMXenConnection", ReplyAction="http://tempuri.org/IAdministration/TestVMXenConnectionResponse")]
        System.Threading.Tasks.Task<bool> TestVMXenConnectionAsync(string sCnString, int port, string sUser, string sPass, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVMXENList", ReplyAction="http://tempuri.org/IAdministration/GetVMXENListResponse")]
        System.Collections.Generic.List<VMItem> GetVMXENList(string url, string sUser, string sPass, int port, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVMXENList", ReplyAction="http://tempuri.org/IAdministration/GetVMXENListResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<VMItem>> GetVMXENListAsync(string url, string sUser, string sPass, int port, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVMList", ReplyAction="http://tempuri.org/IAdministration/GetVMListResponse")]
        System.Collections.Generic.List<VMItem> GetVMList(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVMList", ReplyAction="http://tempuri.org/IAdministration/GetVMListResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<VMItem>> GetVMListAsync(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVMAttributeList", ReplyAction="http://tempuri.org/IAdministration/GetVMAttributeListResponse")]
        System.Collections.Generic.List<string> GetVMAttributeList(string url, string sUser, string sPass, string sVMID, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVMAttributeList", ReplyAction="http://tempuri.org/IAdministration/GetVMAttributeListResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetVMAttributeListAsync(string url, string sUser, string sPass, string sVMID, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVMAttributes", ReplyAction="http://tempuri.org/IAdministration/GetVMAttributesResponse")]
        System.Collections.Generic.Dictionary<string, string> GetVMAttributes(string url, string sUser, string sPass, string sVMID, System.Collections.Generic.List<string> lstVmAttributes, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVMAttributes", ReplyAction="http://tempuri.org/IAdministration/GetVMAttributesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string>> GetVMAttributesAsync(string url, string sUser, string sPass, string sVMID, System.Collections.Generic.List<string> lstVmAttributes, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDatacenters", ReplyAction="http://tempuri.org/IAdministration/GetDatacentersResponse")]
        System.Collections.Generic.List<string> GetDatacenters(string url, string sUser, string sPass, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDatacenters", ReplyAction="http://tempuri.org/IAdministration/GetDatacentersResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetDatacentersAsync(string url, string sUser, string sPass, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVMwareItemsTree", ReplyAction="http://tempuri.org/IAdministration/GetVMwareItemsTreeResponse")]
        System.Collections.Generic.List<JSTreeModel> GetVMwareItemsTree(string url, string sUser, string sPass, string datacenterName, string childrenPath, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVMwareItemsTree", ReplyAction="http://tempuri.org/IAdministration/GetVMwareItemsTreeResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<JSTreeModel>> GetVMwareItemsTreeAsync(string url, string sUser, string sPass, string datacenterName, string childrenPath, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTrafficLog", ReplyAction="http://tempuri.org/IAdministration/GetTrafficLogResponse")]
        System.Collections.Generic.Dictionary<System.DateTime, int> GetTrafficLog(System.DateTime startDate, System.DateTime endDate, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTrafficLog", ReplyAction="http://tempuri.org/IAdministration/GetTrafficLogResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<System.DateTime, int>> GetTrafficLogAsync(System.DateTime startDate, System.DateTime endDate, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/WorkflowReportingSummary", ReplyAction="http://tempuri.org/IAdministration/WorkflowReportingSummaryResponse")]
        System.Collections.Generic.List<WorkflowReporting> WorkflowReportingSummary(int iPageSize, int iPageNumber, ReportingSortColumn sortCol, bool bShowApproval, bool bShowApprovalActivity, bool refreshRequired, System.Nullable<System.DateTime> workflowStartFilter, System.Nullable<System.DateTime> workflowEndFilter, string userFilter, string domain, string workflowNameFilter, string status, string trackingValue, int idGroupChild, string paramValue, int tenantID, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/WorkflowReportingSummary", ReplyAction="http://tempuri.org/IAdministration/WorkflowReportingSummaryResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowReporting>> WorkflowReportingSummaryAsync(int iPageSize, int iPageNumber, ReportingSortColumn sortCol, bool bShowApproval, bool bShowApprovalActivity, bool refreshRequired, System.Nullable<System.DateTime> workflowStartFilter, System.Nullable<System.DateTime> workflowEndFilter, string userFilter, string domain, string workflowNameFilter, string status, string trackingValue, int idGroupChild, string paramValue, int tenantID, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/WorkflowReportingSummaryPersistance", ReplyAction="http://tempuri.org/IAdministration/WorkflowReportingSummaryPersistanceResponse")]
        System.Collections.Generic.List<WorkflowReporting> WorkflowReportingSummaryPersistance(int iPageSize, int iPageNumber, ReportingSortColumn sortCol, bool bShowApproval, bool bShowApprovalActivity, bool refreshRequired, System.Nullable<System.DateTime> workflowStartFilter, System.Nullable<System.DateTime> workflowEndFilter, string userFilter, string domain, string workflowNameFilter, string status, string trackingValue, int idGroupChild, string paramValue, int tenantID, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/WorkflowReportingSummaryPersistance", ReplyAction="http://tempuri.org/IAdministration/WorkflowReportingSummaryPersistanceResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowReporting>> WorkflowReportingSummaryPersistanceAsync(int iPageSize, int iPageNumber, ReportingSortColumn sortCol, bool bShowApproval, bool bShowApprovalActivity, bool refreshRequired, System.Nullable<System.DateTime> workflowStartFilter, System.Nullable<System.DateTime> workflowEndFilter, string userFilter, string domain, string workflowNameFilter, string status, string trackingValue, int idGroupChild, string paramValue, int tenantID, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWFOutputs", ReplyAction="http://tempuri.org/IAdministration/GetWFOutputsResponse")]
        byte[] GetWFOutputs(string wfGuid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWFOutputs", ReplyAction="http://tempuri.org/IAdministration/GetWFOutputsResponse")]
        System.Threading.Tasks.Task<byte[]> GetWFOutputsAsync(string wfGuid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowStatus", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowStatusResponse")]
        string GetWorkflowStatus(string wfGuid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowStatus", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowStatusResponse")]
        System.Threading.Tasks.Task<string> GetWorkflowStatusAsync(string wfGuid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/WorkflowReportingSummaryForAnyUser", ReplyAction="http://tempuri.org/IAdministration/WorkflowReportingSummaryForAnyUserResponse")]
        System.Collections.Generic.List<WorkflowReporting> WorkflowReportingSummaryForAnyUser(ReportingSortColumn sortCol, bool bShowApproval, bool refreshRequired, System.Nullable<System.DateTime> workflowStartFilter, System.Nullable<System.DateTime> workflowEndFilter, string workflowNameFilter, string status, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/WorkflowReportingSummaryForAnyUser", ReplyAction="http://tempuri.org/IAdministration/WorkflowReportingSummaryForAnyUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowReporting>> WorkflowReportingSummaryForAnyUserAsync(ReportingSortColumn sortCol, bool bShowApproval, bool refreshRequired, System.Nullable<System.DateTime> workflowStartFilter, System.Nullable<System.DateTime> workflowEndFilter, string workflowNameFilter, string status, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ExclusiveChecks", ReplyAction="http://tempuri.org/IAdministration/ExclusiveChecksResponse")]
        System.Collections.Generic.List<WorkflowReporting> ExclusiveChecks(int WfTimestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ExclusiveChecks", ReplyAction="http://tempuri.org/IAdministration/ExclusiveChecksResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowReporting>> ExclusiveChecksAsync(int WfTimestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetReportingCount", ReplyAction="http://tempuri.org/IAdministration/GetReportingCountResponse")]
        int GetReportingCount(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetReportingCount", ReplyAction="http://tempuri.org/IAdministration/GetReportingCountResponse")]
        System.Threading.Tasks.Task<int> GetReportingCountAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TopStatistics", ReplyAction="http://tempuri.org/IAdministration/TopStatisticsResponse")]
        TopStat TopStatistics(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TopStatistics", ReplyAction="http://tempuri.org/IAdministration/TopStatisticsResponse")]
        System.Threading.Tasks.Task<TopStat> TopStatisticsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdatePersistanceLogs", ReplyAction="http://tempuri.org/IAdministration/UpdatePersistanceLogsResponse")]
        bool UpdatePersistanceLogs(string workflowGUID, int userId, System.Nullable<System.DateTime> startTime, System.Nullable<System.DateTime> endTime, string status, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdatePersistanceLogs", ReplyAction="http://tempuri.org/IAdministration/UpdatePersistanceLogsResponse")]
        System.Threading.Tasks.Task<bool> UpdatePersistanceLogsAsync(string workflowGUID, int userId, System.Nullable<System.DateTime> startTime, System.Nullable<System.DateTime> endTime, string status, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPersistanceLogsByWFGuid", ReplyAction="http://tempuri.org/IAdministration/GetPersistanceLogsByWFGuidResponse")]
        System.Collections.Generic.List<PersistanceLog> GetPersistanceLogsByWFGuid(string wfGUID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPersistanceLogsByWFGuid", ReplyAction="http://tempuri.org/IAdministration/GetPersistanceLogsByWFGuidResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<PersistanceLog>> GetPersistanceLogsByWFGuidAsync(string wfGUID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetExecutedWfChart", ReplyAction="http://tempuri.org/IAdministration/GetExecutedWfChartResponse")]
        System.Collections.Generic.Dictionary<System.DateTime, int> GetExecutedWfChart(System.Nullable<System.DateTime> start, System.Nullable<System.DateTime> end, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetExecutedWfChart", ReplyAction="http://tempuri.org/IAdministration/GetExecutedWfChartResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<System.DateTime, int>> GetExecutedWfChartAsync(System.Nullable<System.DateTime> start, System.Nullable<System.DateTime> end, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TopStatisticsForUser", ReplyAction="http://tempuri.org/IAdministration/TopStatisticsForUserResponse")]
        TopStat TopStatisticsForUser(int userID, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TopStatisticsForUser", ReplyAction="http://tempuri.org/IAdministration/TopStatisticsForUserResponse")]
        System.Threading.Tasks.Task<TopStat> TopStatisticsForUserAsync(int userID, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetExecutedWfChartForUser", ReplyAction="http://tempuri.org/IAdministration/GetExecutedWfChartForUserResponse")]
        System.Collections.Generic.Dictionary<System.DateTime, int> GetExecutedWfChartForUser(System.Nullable<System.DateTime> start, System.Nullable<System.DateTime> end, int userID, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetExecutedWfChartForUser", ReplyAction="http://tempuri.org/IAdministration/GetExecutedWfChartForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<System.DateTime, int>> GetExecutedWfChartForUserAsync(System.Nullable<System.DateTime> start, System.Nullable<System.DateTime> end, int userID, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/MoveParameterGroupDown", ReplyAction="http://tempuri.org/IAdministration/MoveParameterGroupDownResponse")]
        bool MoveParameterGroupDown(int parameterGrpId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/MoveParameterGroupDown", ReplyAction="http://tempuri.org/IAdministration/MoveParameterGroupDownResponse")]
        System.Threading.Tasks.Task<bool> MoveParameterGroupDownAsync(int parameterGrpId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/MoveParameterGroupUP", ReplyAction="http://tempuri.org/IAdministration/MoveParameterGroupUPResponse")]
        bool MoveParameterGroupUP(int parameterGrpId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/MoveParameterGroupUP", ReplyAction="http://tempuri.org/IAdministration/MoveParameterGroupUPResponse")]
        System.Threading.Tasks.Task<bool> MoveParameterGroupUPAsync(int parameterGrpId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetParameterOrderIndex", ReplyAction="http://tempuri.org/IAdministration/SetParameterOrderIndexResponse")]
        bool SetParameterOrderIndex(int iID, int iOrder, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetParameterOrderIndex", ReplyAction="http://tempuri.org/IAdministration/SetParameterOrderIndexResponse")]
        System.Threading.Tasks.Task<bool> SetParameterOrderIndexAsync(int iID, int iOrder, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetNewParameterOrderIndexes", ReplyAction="http://tempuri.org/IAdministration/SetNewParameterOrderIndexesResponse")]
        bool SetNewParameterOrderIndexes(System.Collections.Generic.Dictionary<int, int> reorderedWfParams, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetNewParameterOrderIndexes", ReplyAction="http://tempuri.org/IAdministration/SetNewParameterOrderIndexesResponse")]
        System.Threading.Tasks.Task<bool> SetNewParameterOrderIndexesAsync(System.Collections.Generic.Dictionary<int, int> reorderedWfParams, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowParameters", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowParametersResponse")]
        System.Collections.Generic.List<WorkflowParameter_DTO> GetWorkflowParameters(System.Xml.Linq.XElement source, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowParameters", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowParametersResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowParameter_DTO>> GetWorkflowParametersAsync(System.Xml.Linq.XElement source, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertParamters", ReplyAction="http://tempuri.org/IAdministration/InsertParamtersResponse")]
        bool InsertParamters(WorkflowTimestamp timestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertParamters", ReplyAction="http://tempuri.org/IAdministration/InsertParamtersResponse")]
        System.Threading.Tasks.Task<bool> InsertParamtersAsync(WorkflowTimestamp timestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowParametersFromDB", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowParametersFromDBResponse")]
        System.Collections.Generic.List<WorkflowParameter_DTO> GetWorkflowParametersFromDB(int wftimestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowParametersFromDB", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowParametersFromDBResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowParameter_DTO>> GetWorkflowParametersFromDBAsync(int wftimestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CopyParameters", ReplyAction="http://tempuri.org/IAdministration/CopyParametersResponse")]
        bool CopyParameters(System.Collections.Generic.List<WorkflowParameter_DTO> paramList, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CopyParameters", ReplyAction="http://tempuri.org/IAdministration/CopyParametersResponse")]
        System.Threading.Tasks.Task<bool> CopyParametersAsync(System.Collections.Generic.List<WorkflowParameter_DTO> paramList, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveParameter", ReplyAction="http://tempuri.org/IAdministration/SaveParameterResponse")]
        bool SaveParameter(string parameter, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveParameter", ReplyAction="http://tempuri.org/IAdministration/SaveParameterResponse")]
        System.Threading.Tasks.Task<bool> SaveParameterAsync(string parameter, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeserializeProfiles", ReplyAction="http://tempuri.org/IAdministration/DeserializeProfilesResponse")]
        System.Collections.Generic.List<WorkflowParameter_DTO> DeserializeProfiles(string serializedXML, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeserializeProfiles", ReplyAction="http://tempuri.org/IAdministration/DeserializeProfilesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowParameter_DTO>> DeserializeProfilesAsync(string serializedXML, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SerializeObject", ReplyAction="http://tempuri.org/IAdministration/SerializeObjectResponse")]
        string SerializeObject(System.Collections.Generic.List<string> dnsRecords);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SerializeObject", ReplyAction="http://tempuri.org/IAdministration/SerializeObjectResponse")]
        System.Threading.Tasks.Task<string> SerializeObjectAsync(System.Collections.Generic.List<string> dnsRecords);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertVirtualParameter", ReplyAction="http://tempuri.org/IAdministration/InsertVirtualParameterResponse")]
        bool InsertVirtualParameter(WorkflowParameter_DTO parameter, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertVirtualParameter", ReplyAction="http://tempuri.org/IAdministration/InsertVirtualParameterResponse")]
        System.Threading.Tasks.Task<bool> InsertVirtualParameterAsync(WorkflowParameter_DTO parameter, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLogVirtualParameters", ReplyAction="http://tempuri.org/IAdministration/GetLogVirtualParametersResponse")]
        System.Collections.Generic.List<ParameterLog> GetLogVirtualParameters(string wf_guid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLogVirtualParameters", ReplyAction="http://tempuri.org/IAdministration/GetLogVirtualParametersResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ParameterLog>> GetLogVirtualParametersAsync(string wf_guid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDisplayValues", ReplyAction="http://tempuri.org/IAdministration/GetDisplayValuesResponse")]
        System.Collections.Generic.List<ParameterLog> GetDisplayValues(string wf_guid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDisplayValues", ReplyAction="http://tempuri.org/IAdministration/GetDisplayValuesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ParameterLog>> GetDisplayValuesAsync(string wf_guid, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LogVirtualParameters", ReplyAction="http://tempuri.org/IAdministration/LogVirtualParametersResponse")]
        bool LogVirtualParameters(string wf_guid, System.Collections.Generic.List<ParameterLog> virtualParams, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LogVirtualParameters", ReplyAction="http://tempuri.org/IAdministration/LogVirtualParametersResponse")]
        System.Threading.Tasks.Task<bool> LogVirtualParametersAsync(string wf_guid, System.Collections.Generic.List<ParameterLog> virtualParams, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LogActionParameters", ReplyAction="http://tempuri.org/IAdministration/LogActionParametersResponse")]
        bool LogActionParameters(int wf_timestamp, string wf_guid, System.Collections.Generic.List<ParameterLog> actionParams, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LogActionParameters", ReplyAction="http://tempuri.org/IAdministration/LogActionParametersResponse")]
        System.Threading.Tasks.Task<bool> LogActionParametersAsync(int wf_timestamp, string wf_guid, System.Collections.Generic.List<ParameterLog> actionParams, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteVirtualParameter", ReplyAction="http://tempuri.org/IAdministration/DeleteVirtualParameterResponse")]
        bool DeleteVirtualParameter(WorkflowParameter_DTO paramToDelete, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteVirtualParameter", ReplyAction="http://tempuri.org/IAdministration/DeleteVirtualParameterResponse")]
        System.Threading.Tasks.Task<bool> DeleteVirtualParameterAsync(WorkflowParameter_DTO paramToDelete, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditVirtualParameter", ReplyAction="http://tempuri.org/IAdministration/EditVirtualParameterResponse")]
        bool EditVirtualParameter(WorkflowParameter_DTO paramToEdit, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditVirtualParameter", ReplyAction="http://tempuri.org/IAdministration/EditVirtualParameterResponse")]
        System.Threading.Tasks.Task<bool> EditVirtualParameterAsync(WorkflowParameter_DTO paramToEdit, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertTestValue", ReplyAction="http://tempuri.org/IAdministration/InsertTestValueResponse")]
        bool InsertTestValue(ParameterTestValue paramTestValue, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertTestValue", ReplyAction="http://tempuri.org/IAdministration/InsertTestValueResponse")]
        System.Threading.Tasks.Task<bool> InsertTestValueAsync(ParameterTestValue paramTestValue, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteTestValue", ReplyAction="http://tempuri.org/IAdministration/DeleteTestValueResponse")]
        bool DeleteTestValue(ParameterTestValue paramTestValue, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteTestValue", ReplyAction="http://tempuri.org/IAdministration/DeleteTestValueResponse")]
        System.Threading.Tasks.Task<bool> DeleteTestValueAsync(ParameterTestValue paramTestValue, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateTestValue", ReplyAction="http://tempuri.org/IAdministration/UpdateTestValueResponse")]
        bool UpdateTestValue(ParameterTestValue paramTestValue, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateTestValue", ReplyAction="http://tempuri.org/IAdministration/UpdateTestValueResponse")]
        System.Threading.Tasks.Task<bool> UpdateTestValueAsync(ParameterTestValue paramTestValue, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTestValue", ReplyAction="http://tempuri.org/IAdministration/GetTestValueResponse")]
        ParameterTestValue GetTestValue(int dependencyID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTestValue", ReplyAction="http://tempuri.org/IAdministration/GetTestValueResponse")]
        System.Threading.Tasks.Task<ParameterTestValue> GetTestValueAsync(int dependencyID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWFParameterGroups", ReplyAction="http://tempuri.org/IAdministration/GetWFParameterGroupsResponse")]
        System.Collections.Generic.List<WorkflowParameterGroup> GetWFParameterGroups(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWFParameterGroups", ReplyAction="http://tempuri.org/IAdministration/GetWFParameterGroupsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowParameterGroup>> GetWFParameterGroupsAsync(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateParameterGroup", ReplyAction="http://tempuri.org/IAdministration/UpdateParameterGroupResponse")]
        bool UpdateParameterGroup(WorkflowParameterGroup grp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateParameterGroup", ReplyAction="http://tempuri.org/IAdministration/UpdateParameterGroupResponse")]
        System.Threading.Tasks.Task<bool> UpdateParameterGroupAsync(WorkflowParameterGroup grp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteParameterGroup", ReplyAction="http://tempuri.org/IAdministration/DeleteParameterGroupResponse")]
        bool DeleteParameterGroup(int grpId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteParameterGroup", ReplyAction="http://tempuri.org/IAdministration/DeleteParameterGroupResponse")]
        System.Threading.Tasks.Task<bool> DeleteParameterGroupAsync(int grpId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteParameterGroupsByTimestampId", ReplyAction="http://tempuri.org/IAdministration/DeleteParameterGroupsByTimestampIdResponse")]
        bool DeleteParameterGroupsByTimestampId(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteParameterGroupsByTimestampId", ReplyAction="http://tempuri.org/IAdministration/DeleteParameterGroupsByTimestampIdResponse")]
        System.Threading.Tasks.Task<bool> DeleteParameterGroupsByTimestampIdAsync(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateParameterGroup", ReplyAction="http://tempuri.org/IAdministration/CreateParameterGroupResponse")]
        bool CreateParameterGroup(WorkflowParameterGroup grp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateParameterGroup", ReplyAction="http://tempuri.org/IAdministration/CreateParameterGroupResponse")]
        System.Threading.Tasks.Task<bool> CreateParameterGroupAsync(WorkflowParameterGroup grp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertActiveVote", ReplyAction="http://tempuri.org/IAdministration/InsertActiveVoteResponse")]
        bool InsertActiveVote(int idTimestamp, string samaccount, System.DateTime timestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertActiveVote", ReplyAction="http://tempuri.org/IAdministration/InsertActiveVoteResponse")]
        System.Threading.Tasks.Task<bool> InsertActiveVoteAsync(int idTimestamp, string samaccount, System.DateTime timestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ClearActiveVotes", ReplyAction="http://tempuri.org/IAdministration/ClearActiveVotesResponse")]
        bool ClearActiveVotes(int idTimestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ClearActiveVotes", ReplyAction="http://tempuri.org/IAdministration/ClearActiveVotesResponse")]
        System.Threading.Tasks.Task<bool> ClearActiveVotesAsync(int idTimestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetActiveVotesCount", ReplyAction="http://tempuri.org/IAdministration/GetActiveVotesCountResponse")]
        int GetActiveVotesCount(int idTimestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetActiveVotesCount", ReplyAction="http://tempuri.org/IAdministration/GetActiveVotesCountResponse")]
        System.Threading.Tasks.Task<int> GetActiveVotesCountAsync(int idTimestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UserHasVote", ReplyAction="http://tempuri.org/IAdministration/UserHasVoteResponse")]
        bool UserHasVote(int idTimestamp, string samaccount, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UserHasVote", ReplyAction="http://tempuri.org/IAdministration/UserHasVoteResponse")]
        System.Threading.Tasks.Task<bool> UserHasVoteAsync(int idTimestamp, string samaccount, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVotersForTimestamp", ReplyAction="http://tempuri.org/IAdministration/GetVotersForTimestampResponse")]
        System.Collections.Generic.List<WF_Timestamp_Active_Votes_DTO> GetVotersForTimestamp(int idTimestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVotersForTimestamp", ReplyAction="http://tempuri.org/IAdministration/GetVotersForTimestampResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WF_Timestamp_Active_Votes_DTO>> GetVotersForTimestampAsync(int idTimestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveProfile", ReplyAction="http://tempuri.org/IAdministration/SaveProfileResponse")]
        bool SaveProfile(WorkflowProfile profileToSave, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveProfile", ReplyAction="http://tempuri.org/IAdministration/SaveProfileResponse")]
        System.Threading.Tasks.Task<bool> SaveProfileAsync(WorkflowProfile profileToSave, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetProfilesForWorkflow", ReplyAction="http://tempuri.org/IAdministration/GetProfilesForWorkflowResponse")]
        System.Collections.Generic.List<WorkflowProfile> GetProfilesForWorkflow(string wfName, string wfVersion, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetProfilesForWorkflow", ReplyAction="http://tempuri.org/IAdministration/GetProfilesForWorkflowResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowProfile>> GetProfilesForWorkflowAsync(string wfName, string wfVersion, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetProfileById", ReplyAction="http://tempuri.org/IAdministration/GetProfileByIdResponse")]
        WorkflowProfile GetProfileById(int profileId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetProfileById", ReplyAction="http://tempuri.org/IAdministration/GetProfileByIdResponse")]
        System.Threading.Tasks.Task<WorkflowProfile> GetProfileByIdAsync(int profileId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteProfile", ReplyAction="http://tempuri.org/IAdministration/DeleteProfileResponse")]
        bool DeleteProfile(WorkflowProfile profileToDelete, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteProfile", ReplyAction="http://tempuri.org/IAdministration/DeleteProfileResponse")]
        System.Threading.Tasks.Task<bool> DeleteProfileAsync(WorkflowProfile profileToDelete, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateProfile", ReplyAction="http://tempuri.org/IAdministration/UpdateProfileResponse")]
        bool UpdateProfile(WorkflowProfile profileToUpdate, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateProfile", ReplyAction="http://tempuri.org/IAdministration/UpdateProfileResponse")]
        System.Threading.Tasks.Task<bool> UpdateProfileAsync(WorkflowProfile profileToUpdate, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAllProfiles", ReplyAction="http://tempuri.org/IAdministration/GetAllProfilesResponse")]
        System.Collections.Generic.List<WorkflowProfile> GetAllProfiles(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAllProfiles", ReplyAction="http://tempuri.org/IAdministration/GetAllProfilesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowProfile>> GetAllProfilesAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ValidateCredentials", ReplyAction="http://tempuri.org/IAdministration/ValidateCredentialsResponse")]
        bool ValidateCredentials(ADDomain selectedDomain, bool isMachineDomain, string samAccount, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ValidateCredentials", ReplyAction="http://tempuri.org/IAdministration/ValidateCredentialsResponse")]
        System.Threading.Tasks.Task<bool> ValidateCredentialsAsync(ADDomain selectedDomain, bool isMachineDomain, string samAccount, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ValidateSimpleCredentials", ReplyAction="http://tempuri.org/IAdministration/ValidateSimpleCredentialsResponse")]
        bool ValidateSimpleCredentials(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ValidateSimpleCredentials", ReplyAction="http://tempuri.org/IAdministration/ValidateSimpleCredentialsResponse")]
        System.Threading.Tasks.Task<bool> ValidateSimpleCredentialsAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLDAPIP", ReplyAction="http://tempuri.org/IAdministration/GetLDAPIPResponse")]
        string GetLDAPIP(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLDAPIP", ReplyAction="http://tempuri.org/IAdministration/GetLDAPIPResponse")]
        System.Threading.Tasks.Task<string> GetLDAPIPAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TestLDAPConnection", ReplyAction="http://tempuri.org/IAdministration/TestLDAPConnectionResponse")]
        bool TestLDAPConnection(string username, string password, string fqdn, string host, int port, bool useSSL);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TestLDAPConnection", ReplyAction="http://tempuri.org/IAdministration/TestLDAPConnectionResponse")]
        System.Threading.Tasks.Task<bool> TestLDAPConnectionAsync(string username, string password, string fqdn, string host, int port, bool useSSL);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LoadDirectoryEntryProperties", ReplyAction="http://tempuri.org/IAdministration/LoadDirectoryEntryPropertiesResponse")]
        CustomDirectoryEntry LoadDirectoryEntryProperties(CustomDirectoryEntry customEntry, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LoadDirectoryEntryProperties", ReplyAction="http://tempuri.org/IAdministration/LoadDirectoryEntryPropertiesResponse")]
        System.Threading.Tasks.Task<CustomDirectoryEntry> LoadDirectoryEntryPropertiesAsync(CustomDirectoryEntry customEntry, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDirectoryEntryChildren", ReplyAction="http://tempuri.org/IAdministration/GetDirectoryEntryChildrenResponse")]
        System.Collections.Generic.List<CustomDirectoryEntry> GetDirectoryEntryChildren(CustomDirectoryEntry customEntry, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDirectoryEntryChildren", ReplyAction="http://tempuri.org/IAdministration/GetDirectoryEntryChildrenResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CustomDirectoryEntry>> GetDirectoryEntryChildrenAsync(CustomDirectoryEntry customEntry, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDirectoryEntries", ReplyAction="http://tempuri.org/IAdministration/GetDirectoryEntriesResponse")]
        System.Collections.Generic.List<CustomDirectoryEntry> GetDirectoryEntries(string path, string username, string password, string filter, bool usessl, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDirectoryEntries", ReplyAction="http://tempuri.org/IAdministration/GetDirectoryEntriesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CustomDirectoryEntry>> GetDirectoryEntriesAsync(string path, string username, string password, string filter, bool usessl, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDirectoryEntriesByEntry", ReplyAction="http://tempuri.org/IAdministration/GetDirectoryEntriesByEntryResponse")]
        System.Collections.Generic.List<CustomDirectoryEntry> GetDirectoryEntriesByEntry(CustomDirectoryEntry directoryEntry, string filter, System.DirectoryServices.SearchScope sc, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDirectoryEntriesByEntry", ReplyAction="http://tempuri.org/IAdministration/GetDirectoryEntriesByEntryResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CustomDirectoryEntry>> GetDirectoryEntriesByEntryAsync(CustomDirectoryEntry directoryEntry, string filter, System.DirectoryServices.SearchScope sc, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetEntriesCount", ReplyAction="http://tempuri.org/IAdministration/GetEntriesCountResponse")]
        int GetEntriesCount(CustomDirectoryEntry directoryEntry, string filter, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetEntriesCount", ReplyAction="http://tempuri.org/IAdministration/GetEntriesCountResponse")]
        System.Threading.Tasks.Task<int> GetEntriesCountAsync(CustomDirectoryEntry directoryEntry, string filter, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/HasAnyEntries", ReplyAction="http://tempuri.org/IAdministration/HasAnyEntriesResponse")]
        bool HasAnyEntries(CustomDirectoryEntry directoryEntry, string filter, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/HasAnyEntries", ReplyAction="http://tempuri.org/IAdministration/HasAnyEntriesResponse")]
        System.Threading.Tasks.Task<bool> HasAnyEntriesAsync(CustomDirectoryEntry directoryEntry, string filter, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateGroup", ReplyAction="http://tempuri.org/IAdministration/CreateGroupResponse")]
        int CreateGroup(GroupContainer root, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateGroup", ReplyAction="http://tempuri.org/IAdministration/CreateGroupResponse")]
        System.Threading.Tasks.Task<int> CreateGroupAsync(GroupContainer root, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateUser", ReplyAction="http://tempuri.org/IAdministration/CreateUserResponse")]
        int CreateUser(GroupChild user, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateUser", ReplyAction="http://tempuri.org/IAdministration/CreateUserResponse")]
        System.Threading.Tasks.Task<int> CreateUserAsync(GroupChild user, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateUsersToGroup", ReplyAction="http://tempuri.org/IAdministration/CreateUsersToGroupResponse")]
        bool CreateUsersToGroup(int group_id, System.Collections.Generic.List<GroupChild> users, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateUsersToGroup", ReplyAction="http://tempuri.org/IAdministration/CreateUsersToGroupResponse")]
        System.Threading.Tasks.Task<bool> CreateUsersToGroupAsync(int group_id, System.Collections.Generic.List<GroupChild> users, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateUserGroupMapping", ReplyAction="http://tempuri.org/IAdministration/CreateUserGroupMappingResponse")]
        void CreateUserGroupMapping(int id_user, int id_group, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateUserGroupMapping", ReplyAction="http://tempuri.org/IAdministration/CreateUserGroupMappingResponse")]
        System.Threading.Tasks.Task CreateUserGroupMappingAsync(int id_user, int id_group, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGroupById", ReplyAction="http://tempuri.org/IAdministration/GetGroupByIdResponse")]
        GroupContainer GetGroupById(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGroupById", ReplyAction="http://tempuri.org/IAdministration/GetGroupByIdResponse")]
        System.Threading.Tasks.Task<GroupContainer> GetGroupByIdAsync(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAdminGroups", ReplyAction="http://tempuri.org/IAdministration/GetAdminGroupsResponse")]
        System.Collections.Generic.List<GroupContainer> GetAdminGroups(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAdminGroups", ReplyAction="http://tempuri.org/IAdministration/GetAdminGroupsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GroupContainer>> GetAdminGroupsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUserById", ReplyAction="http://tempuri.org/IAdministration/GetUserByIdResponse")]
        GroupChild GetUserById(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUserById", ReplyAction="http://tempuri.org/IAdministration/GetUserByIdResponse")]
        System.Threading.Tasks.Task<GroupChild> GetUserByIdAsync(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGroupChildIDForUser", ReplyAction="http://tempuri.org/IAdministration/GetGroupChildIDForUserResponse")]
        int GetGroupChildIDForUser(string samAccount, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGroupChildIDForUser", ReplyAction="http://tempuri.org/IAdministration/GetGroupChildIDForUserResponse")]
        System.Threading.Tasks.Task<int> GetGroupChildIDForUserAsync(string samAccount, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAllGroups", ReplyAction="http://tempuri.org/IAdministration/GetAllGroupsResponse")]
        System.Collections.Generic.List<GroupUserBase> GetAllGroups(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAllGroups", ReplyAction="http://tempuri.org/IAdministration/GetAllGroupsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GroupUserBase>> GetAllGroupsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAllGroupsWithoutLocal", ReplyAction="http://tempuri.org/IAdministration/GetAllGroupsWithoutLocalResponse")]
        System.Collections.Generic.List<GroupUserBase> GetAllGroupsWithoutLocal(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAllGroupsWithoutLocal", ReplyAction="http://tempuri.org/IAdministration/GetAllGroupsWithoutLocalResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GroupUserBase>> GetAllGroupsWithoutLocalAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGroupsForUser", ReplyAction="http://tempuri.org/IAdministration/GetGroupsForUserResponse")]
        System.Collections.Generic.List<GroupUserBase> GetGroupsForUser(string samAccount, bool includeParents, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGroupsForUser", ReplyAction="http://tempuri.org/IAdministration/GetGroupsForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GroupUserBase>> GetGroupsForUserAsync(string samAccount, bool includeParents, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditExecutionGroupsForSecurityGroup", ReplyAction="http://tempuri.org/IAdministration/EditExecutionGroupsForSecurityGroupResponse")]
        bool EditExecutionGroupsForSecurityGroup(int securityGroupID, System.Collections.Generic.List<Runtime_Group_DTO> newAssignedGroups, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditExecutionGroupsForSecurityGroup", ReplyAction="http://tempuri.org/IAdministration/EditExecutionGroupsForSecurityGroupResponse")]
        System.Threading.Tasks.Task<bool> EditExecutionGroupsForSecurityGroupAsync(int securityGroupID, System.Collections.Generic.List<Runtime_Group_DTO> newAssignedGroups, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUsersInDnGroup", ReplyAction="http://tempuri.org/IAdministration/GetUsersInDnGroupResponse")]
        System.Collections.Generic.List<string> GetUsersInDnGroup(GroupChild child, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUsersInDnGroup", ReplyAction="http://tempuri.org/IAdministration/GetUsersInDnGroupResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetUsersInDnGroupAsync(GroupChild child, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUsersInAllSubGroups", ReplyAction="http://tempuri.org/IAdministration/GetUsersInAllSubGroupsResponse")]
        System.Collections.Generic.List<GroupChild> GetUsersInAllSubGroups(GroupContainer container);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUsersInAllSubGroups", ReplyAction="http://tempuri.org/IAdministration/GetUsersInAllSubGroupsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GroupChild>> GetUsersInAllSubGroupsAsync(GroupContainer container);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckSecurityGroupChildren", ReplyAction="http://tempuri.org/IAdministration/CheckSecurityGroupChildrenResponse")]
        System.Collections.Generic.List<GroupChild> CheckSecurityGroupChildren(string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckSecurityGroupChildren", ReplyAction="http://tempuri.org/IAdministration/CheckSecurityGroupChildrenResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GroupChild>> CheckSecurityGroupChildrenAsync(string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckNameAvailability", ReplyAction="http://tempuri.org/IAdministration/CheckNameAvailabilityResponse")]
        bool CheckNameAvailability(string groupName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckNameAvailability", ReplyAction="http://tempuri.org/IAdministration/CheckNameAvailabilityResponse")]
        System.Threading.Tasks.Task<bool> CheckNameAvailabilityAsync(string groupName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckGroupUsedInWebservice", ReplyAction="http://tempuri.org/IAdministration/CheckGroupUsedInWebserviceResponse")]
        bool CheckGroupUsedInWebservice(string groupName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckGroupUsedInWebservice", ReplyAction="http://tempuri.org/IAdministration/CheckGroupUsedInWebserviceResponse")]
        System.Threading.Tasks.Task<bool> CheckGroupUsedInWebserviceAsync(string groupName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GroupIsInApprovalProcess", ReplyAction="http://tempuri.org/IAdministration/GroupIsInApprovalProcessResponse")]
        bool GroupIsInApprovalProcess(GroupContainer grp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GroupIsInApprovalProcess", ReplyAction="http://tempuri.org/IAdministration/GroupIsInApprovalProcessResponse")]
        System.Threading.Tasks.Task<bool> GroupIsInApprovalProcessAsync(GroupContainer grp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getDurableInstances", ReplyAction="http://tempuri.org/IAdministration/getDurableInstancesResponse")]
        System.Collections.Generic.List<InstancesTable> getDurableInstances(string wfGuid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getDurableInstances", ReplyAction="http://tempuri.org/IAdministration/getDurableInstancesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<InstancesTable>> getDurableInstancesAsync(string wfGuid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditGroup", ReplyAction="http://tempuri.org/IAdministration/EditGroupResponse")]
        bool EditGroup(GroupContainer groupContainer, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditGroup", ReplyAction="http://tempuri.org/IAdministration/EditGroupResponse")]
        System.Threading.Tasks.Task<bool> EditGroupAsync(GroupContainer groupContainer, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/MoveUser", ReplyAction="http://tempuri.org/IAdministration/MoveUserResponse")]
        bool MoveUser(GroupContainer from, GroupContainer to, GroupChild user, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/MoveUser", ReplyAction="http://tempuri.org/IAdministration/MoveUserResponse")]
        System.Threading.Tasks.Task<bool> MoveUserAsync(GroupContainer from, GroupContainer to, GroupChild user, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteUserGroupMapping", ReplyAction="http://tempuri.org/IAdministration/DeleteUserGroupMappingResponse")]
        bool DeleteUserGroupMapping(int groupId, int childId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteUserGroupMapping", ReplyAction="http://tempuri.org/IAdministration/DeleteUserGroupMappingResponse")]
        System.Threading.Tasks.Task<bool> DeleteUserGroupMappingAsync(int groupId, int childId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsUserGroupBaseUsedInActiveWebService", ReplyAction="http://tempuri.org/IAdministration/IsUserGroupBaseUsedInActiveWebServiceResponse")]
        bool IsUserGroupBaseUsedInActiveWebService(int userGroupBaseID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsUserGroupBaseUsedInActiveWebService", ReplyAction="http://tempuri.org/IAdministration/IsUserGroupBaseUsedInActiveWebServiceResponse")]
        System.Threading.Tasks.Task<bool> IsUserGroupBaseUsedInActiveWebServiceAsync(int userGroupBaseID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteGroupFromDB", ReplyAction="http://tempuri.org/IAdministration/DeleteGroupFromDBResponse")]
        bool DeleteGroupFromDB(GroupContainer grp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteGroupFromDB", ReplyAction="http://tempuri.org/IAdministration/DeleteGroupFromDBResponse")]
        System.Threading.Tasks.Task<bool> DeleteGroupFromDBAsync(GroupContainer grp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteUserFromDB", ReplyAction="http://tempuri.org/IAdministration/DeleteUserFromDBResponse")]
        bool DeleteUserFromDB(GroupChild child, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteUserFromDB", ReplyAction="http://tempuri.org/IAdministration/DeleteUserFromDBResponse")]
        System.Threading.Tasks.Task<bool> DeleteUserFromDBAsync(GroupChild child, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWebservices", ReplyAction="http://tempuri.org/IAdministration/GetWebservicesResponse")]
        System.Collections.Generic.List<WebserviceInstance> GetWebservices(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWebservices", ReplyAction="http://tempuri.org/IAdministration/GetWebservicesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WebserviceInstance>> GetWebservicesAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddWebserviceWorkflow", ReplyAction="http://tempuri.org/IAdministration/AddWebserviceWorkflowResponse")]
        bool AddWebserviceWorkflow(WorkflowTimestamp workflow, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddWebserviceWorkflow", ReplyAction="http://tempuri.org/IAdministration/AddWebserviceWorkflowResponse")]
        System.Threading.Tasks.Task<bool> AddWebserviceWorkflowAsync(WorkflowTimestamp workflow, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateAppPool", ReplyAction="http://tempuri.org/IAdministration/CreateAppPoolResponse")]
        bool CreateAppPool(string password, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateAppPool", ReplyAction="http://tempuri.org/IAdministration/CreateAppPoolResponse")]
        System.Threading.Tasks.Task<bool> CreateAppPoolAsync(string password, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWebserviceLink", ReplyAction="http://tempuri.org/IAdministration/GetWebserviceLinkResponse")]
        string GetWebserviceLink(string port, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWebserviceLink", ReplyAction="http://tempuri.org/IAdministration/GetWebserviceLinkResponse")]
        System.Threading.Tasks.Task<string> GetWebserviceLinkAsync(string port, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteWebServiceWorkflow", ReplyAction="http://tempuri.org/IAdministration/DeleteWebServiceWorkflowResponse")]
        bool DeleteWebServiceWorkflow(WebserviceInstance webservice, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteWebServiceWorkflow", ReplyAction="http://tempuri.org/IAdministration/DeleteWebServiceWorkflowResponse")]
        System.Threading.Tasks.Task<bool> DeleteWebServiceWorkflowAsync(WebserviceInstance webservice, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateWebServiceWorkflow", ReplyAction="http://tempuri.org/IAdministration/UpdateWebServiceWorkflowResponse")]
        bool UpdateWebServiceWorkflow(WebserviceInstance webservice, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateWebServiceWorkflow", ReplyAction="http://tempuri.org/IAdministration/UpdateWebServiceWorkflowResponse")]
        System.Threading.Tasks.Task<bool> UpdateWebServiceWorkflowAsync(WebserviceInstance webservice, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveWebserviceSecurity", ReplyAction="http://tempuri.org/IAdministration/SaveWebserviceSecurityResponse")]
        bool SaveWebserviceSecurity(WebserviceInstance instance, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveWebserviceSecurity", ReplyAction="http://tempuri.org/IAdministration/SaveWebserviceSecurityResponse")]
        System.Threading.Tasks.Task<bool> SaveWebserviceSecurityAsync(WebserviceInstance instance, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/sendMail", ReplyAction="http://tempuri.org/IAdministration/sendMailResponse")]
        bool sendMail(string address, string subject, string content, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/sendMail", ReplyAction="http://tempuri.org/IAdministration/sendMailResponse")]
        System.Threading.Tasks.Task<bool> sendMailAsync(string address, string subject, string content, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAccountForAddress", ReplyAction="http://tempuri.org/IAdministration/GetAccountForAddressResponse")]
        GroupChild GetAccountForAddress(string email, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAccountForAddress", ReplyAction="http://tempuri.org/IAdministration/GetAccountForAddressResponse")]
        System.Threading.Tasks.Task<GroupChild> GetAccountForAddressAsync(string email, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAdditionalAccountInfo", ReplyAction="http://tempuri.org/IAdministration/GetAdditionalAccountInfoResponse")]
        string GetAdditionalAccountInfo(string propertyName, string sAmAccount, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAdditionalAccountInfo", ReplyAction="http://tempuri.org/IAdministration/GetAdditionalAccountInfoResponse")]
        System.Threading.Tasks.Task<string> GetAdditionalAccountInfoAsync(string propertyName, string sAmAccount, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAdditionalGroupInformation", ReplyAction="http://tempuri.org/IAdministration/GetAdditionalGroupInformationResponse")]
        string GetAdditionalGroupInformation(string propertyName, string sAmAccount, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAdditionalGroupInformation", ReplyAction="http://tempuri.org/IAdministration/GetAdditionalGroupInformationResponse")]
        System.Threading.Tasks.Task<string> GetAdditionalGroupInformationAsync(string propertyName, string sAmAccount, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetEmailForAccount", ReplyAction="http://tempuri.org/IAdministration/GetEmailForAccountResponse")]
        string GetEmailForAccount(string samAccount, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetEmailForAccount", ReplyAction="http://tempuri.org/IAdministration/GetEmailForAccountResponse")]
        System.Threading.Tasks.Task<string> GetEmailForAccountAsync(string samAccount, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EncryptConnString", ReplyAction="http://tempuri.org/IAdministration/EncryptConnStringResponse")]
        void EncryptConnString();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EncryptConnString", ReplyAction="http://tempuri.org/IAdministration/EncryptConnStringResponse")]
        System.Threading.Tasks.Task EncryptConnStringAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DecryptConnString", ReplyAction="http://tempuri.org/IAdministration/DecryptConnStringResponse")]
        void DecryptConnString();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DecryptConnString", ReplyAction="http://tempuri.org/IAdministration/DecryptConnStringResponse")]
        System.Threading.Tasks.Task DecryptConnStringAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ToggleExclusiveMode", ReplyAction="http://tempuri.org/IAdministration/ToggleExclusiveModeResponse")]
        void ToggleExclusiveMode(bool isOn, int ID_Timestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ToggleExclusiveMode", ReplyAction="http://tempuri.org/IAdministration/ToggleExclusiveModeResponse")]
        System.Threading.Tasks.Task ToggleExclusiveModeAsync(bool isOn, int ID_Timestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWFNameForId", ReplyAction="http://tempuri.org/IAdministration/GetWFNameForIdResponse")]
        string GetWFNameForId(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWFNameForId", ReplyAction="http://tempuri.org/IAdministration/GetWFNameForIdResponse")]
        System.Threading.Tasks.Task<string> GetWFNameForIdAsync(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowDisplayName", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowDisplayNameResponse")]
        WorkflowDisplayName GetWorkflowDisplayName(int displayNameId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowDisplayName", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowDisplayNameResponse")]
        System.Threading.Tasks.Task<WorkflowDisplayName> GetWorkflowDisplayNameAsync(int displayNameId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflows", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsResponse")]
        System.Collections.Generic.List<WorkflowCategory> GetWorkflows(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflows", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowCategory>> GetWorkflowsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowSnippets", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowSnippetsResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet> GetWorkflowSnippets(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowSnippets", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowSnippetsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet>> GetWorkflowSnippetsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMatchingWorkflowSnippets", ReplyAction="http://tempuri.org/IAdministration/GetMatchingWorkflowSnippetsResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet> GetMatchingWorkflowSnippets(System.Collections.Generic.List<string> matchingNames, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMatchingWorkflowSnippets", ReplyAction="http://tempuri.org/IAdministration/GetMatchingWorkflowSnippetsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet>> GetMatchingWorkflowSnippetsAsync(System.Collections.Generic.List<string> matchingNames, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckMatchingGlobalVariables", ReplyAction="http://tempuri.org/IAdministration/CheckMatchingGlobalVariablesResponse")]
        System.Collections.Generic.List<CVariable> CheckMatchingGlobalVariables(System.Collections.Generic.List<string> matchingNames, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckMatchingGlobalVariables", ReplyAction="http://tempuri.org/IAdministration/CheckMatchingGlobalVariablesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> CheckMatchingGlobalVariablesAsync(System.Collections.Generic.List<string> matchingNames, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSnippetsForWorkflow", ReplyAction="http://tempuri.org/IAdministration/GetSnippetsForWorkflowResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet> GetSnippetsForWorkflow(int wfId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSnippetsForWorkflow", ReplyAction="http://tempuri.org/IAdministration/GetSnippetsForWorkflowResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.WfSnippet>> GetSnippetsForWorkflowAsync(int wfId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowsForSnippet", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsForSnippetResponse")]
        System.Collections.Generic.List<WorkflowTimestamp> GetWorkflowsForSnippet(int snippetID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowsForSnippet", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsForSnippetResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetWorkflowsForSnippetAsync(int snippetID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ToggleIsScheduleDisabled", ReplyAction="http://tempuri.org/IAdministration/ToggleIsScheduleDisabledResponse")]
        void ToggleIsScheduleDisabled(bool isOn, int ID_Timestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ToggleIsScheduleDisabled", ReplyAction="http://tempuri.org/IAdministration/ToggleIsScheduleDisabledResponse")]
        System.Threading.Tasks.Task ToggleIsScheduleDisabledAsync(bool isOn, int ID_Timestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetToogleTestMode", ReplyAction="http://tempuri.org/IAdministration/SetToogleTestModeResponse")]
        bool SetToogleTestMode(int timestampID, string source, bool status, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetToogleTestMode", ReplyAction="http://tempuri.org/IAdministration/SetToogleTestModeResponse")]
        System.Threading.Tasks.Task<bool> SetToogleTestModeAsync(int timestampID, string source, bool status, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowsForUser", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsForUserResponse")]
        System.Collections.Generic.List<WorkflowCategory> GetWorkflowsForUser(int userID, string username, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowsForUser", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowCategory>> GetWorkflowsForUserAsync(int userID, string username, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCategoriesForUser", ReplyAction="http://tempuri.org/IAdministration/GetCategoriesForUserResponse")]
        System.Collections.Generic.List<WorkflowCategory> GetCategoriesForUser(int userID, string username, string domain, bool isAdmin, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCategoriesForUser", ReplyAction="http://tempuri.org/IAdministration/GetCategoriesForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowCategory>> GetCategoriesForUserAsync(int userID, string username, string domain, bool isAdmin, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCategoriesForUserStaging", ReplyAction="http://tempuri.org/IAdministration/GetCategoriesForUserStagingResponse")]
        System.Collections.Generic.List<WorkflowCategory> GetCategoriesForUserStaging(int userID, string username, string domain, bool isAdmin, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCategoriesForUserStaging", ReplyAction="http://tempuri.org/IAdministration/GetCategoriesForUserStagingResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowCategory>> GetCategoriesForUserStagingAsync(int userID, string username, string domain, bool isAdmin, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCacheForUser", ReplyAction="http://tempuri.org/IAdministration/GetCacheForUserResponse")]
        System.Collections.Generic.List<WorkflowCategory> GetCacheForUser(int userID, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCacheForUser", ReplyAction="http://tempuri.org/IAdministration/GetCacheForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowCategory>> GetCacheForUserAsync(int userID, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateCacheForUsers", ReplyAction="http://tempuri.org/IAdministration/CreateCacheForUsersResponse")]
        bool CreateCacheForUsers(int tenantId, string tokenval);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateCacheForUsers", ReplyAction="http://tempuri.org/IAdministration/CreateCacheForUsersResponse")]
        System.Threading.Tasks.Task<bool> CreateCacheForUsersAsync(int tenantId, string tokenval);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsUserSuperAdmin", ReplyAction="http://tempuri.org/IAdministration/IsUserSuperAdminResponse")]
        bool IsUserSuperAdmin(string sAMAccount, string domain, GroupContainer grp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsUserSuperAdmin", ReplyAction="http://tempuri.org/IAdministration/IsUserSuperAdminResponse")]
        System.Threading.Tasks.Task<bool> IsUserSuperAdminAsync(string sAMAccount, string domain, GroupContainer grp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAllTimestampsForCategCore", ReplyAction="http://tempuri.org/IAdministration/GetAllTimestampsForCategCoreResponse")]
        System.Collections.Generic.List<WorkflowTimestamp> GetAllTimestampsForCategCore(int categID, int userID, string username, string domain, int tenantId, string token, bool isAdmin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAllTimestampsForCategCore", ReplyAction="http://tempuri.org/IAdministration/GetAllTimestampsForCategCoreResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetAllTimestampsForCategCoreAsync(int categID, int userID, string username, string domain, int tenantId, string token, bool isAdmin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTimestampsForCateg", ReplyAction="http://tempuri.org/IAdministration/GetTimestampsForCategResponse")]
        System.Collections.Generic.List<WorkflowTimestamp> GetTimestampsForCateg(int categID, int userID, string username, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTimestampsForCateg", ReplyAction="http://tempuri.org/IAdministration/GetTimestampsForCategResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetTimestampsForCategAsync(int categID, int userID, string username, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTimestampsForCategCore", ReplyAction="http://tempuri.org/IAdministration/GetTimestampsForCategCoreResponse")]
        System.Collections.Generic.List<WorkflowTimestamp> GetTimestampsForCategCore(int categID, int userID, string username, string domain, int tenantId, string token, bool isAdmin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetTimestampsForCategCore", ReplyAction="http://tempuri.org/IAdministration/GetTimestampsForCategCoreResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetTimestampsForCategCoreAsync(int categID, int userID, string username, string domain, int tenantId, string token, bool isAdmin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/HasRightsOnTimestamp", ReplyAction="http://tempuri.org/IAdministration/HasRightsOnTimestampResponse")]
        System.Collections.Generic.List<int> HasRightsOnTimestamp(System.Collections.Generic.List<int> timestampIds, int categID, int userID, string username, string domain, int tenantId, string token, bool isAdmin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/HasRightsOnTimestamp", ReplyAction="http://tempuri.org/IAdministration/HasRightsOnTimestampResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<int>> HasRightsOnTimestampAsync(System.Collections.Generic.List<int> timestampIds, int categID, int userID, string username, string domain, int tenantId, string token, bool isAdmin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowsTimestamps", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsTimestampsResponse")]
        System.Collections.Generic.List<WorkflowTimestamp> GetWorkflowsTimestamps(int tenantId, string token, bool loadSource);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowsTimestamps", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsTimestampsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetWorkflowsTimestampsAsync(int tenantId, string token, bool loadSource);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetActiveWorkflowsTimestamps", ReplyAction="http://tempuri.org/IAdministration/GetActiveWorkflowsTimestampsResponse")]
        System.Collections.Generic.List<WorkflowTimestamp> GetActiveWorkflowsTimestamps(int tenantId, string token, bool loadSource);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetActiveWorkflowsTimestamps", ReplyAction="http://tempuri.org/IAdministration/GetActiveWorkflowsTimestampsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetActiveWorkflowsTimestampsAsync(int tenantId, string token, bool loadSource);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowsTimestampsFiltered", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsTimestampsFilteredResponse")]
        System.Collections.Generic.List<WorkflowTimestamp> GetWorkflowsTimestampsFiltered(string categoryName, string displayName, bool loadSource, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowsTimestampsFiltered", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsTimestampsFilteredResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetWorkflowsTimestampsFilteredAsync(string categoryName, string displayName, bool loadSource, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDisplayNamesForCategName", ReplyAction="http://tempuri.org/IAdministration/GetDisplayNamesForCategNameResponse")]
        System.Collections.Generic.List<WorkflowDisplayName> GetDisplayNamesForCategName(string categoryName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDisplayNamesForCategName", ReplyAction="http://tempuri.org/IAdministration/GetDisplayNamesForCategNameResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowDisplayName>> GetDisplayNamesForCategNameAsync(string categoryName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVersionsForDisp", ReplyAction="http://tempuri.org/IAdministration/GetVersionsForDispResponse")]
        System.Collections.Generic.List<WorkflowVersion> GetVersionsForDisp(string categoryName, string displayName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetVersionsForDisp", ReplyAction="http://tempuri.org/IAdministration/GetVersionsForDispResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowVersion>> GetVersionsForDispAsync(string categoryName, string displayName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowsTimestampsByDisplayNameID", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsTimestampsByDisplayNameIDResponse")]
        System.Collections.Generic.List<WorkflowTimestamp> GetWorkflowsTimestampsByDisplayNameID(int displayNameId, bool isDefault, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowsTimestampsByDisplayNameID", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsTimestampsByDisplayNameIDResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetWorkflowsTimestampsByDisplayNameIDAsync(int displayNameId, bool isDefault, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowsTimestampsApproval", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsTimestampsApprovalResponse")]
        System.Collections.Generic.List<WorkflowTimestamp> GetWorkflowsTimestampsApproval(int tenantId, string token, bool loadSource);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowsTimestampsApproval", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowsTimestampsApprovalResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetWorkflowsTimestampsApprovalAsync(int tenantId, string token, bool loadSource);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowTimestamp", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowTimestampResponse")]
        WorkflowTimestamp GetWorkflowTimestamp(int timestamp_ID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWorkflowTimestamp", ReplyAction="http://tempuri.org/IAdministration/GetWorkflowTimestampResponse")]
        System.Threading.Tasks.Task<WorkflowTimestamp> GetWorkflowTimestampAsync(int timestamp_ID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetNotCleanedWfTimestamps", ReplyAction="http://tempuri.org/IAdministration/GetNotCleanedWfTimestampsResponse")]
        System.Collections.Generic.List<WorkflowTimestamp> GetNotCleanedWfTimestamps(int tenantId, string token, bool loadSource);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetNotCleanedWfTimestamps", ReplyAction="http://tempuri.org/IAdministration/GetNotCleanedWfTimestampsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetNotCleanedWfTimestampsAsync(int tenantId, string token, bool loadSource);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateWorkflowCategory", ReplyAction="http://tempuri.org/IAdministration/CreateWorkflowCategoryResponse")]
        int CreateWorkflowCategory(WorkflowCategory newCategory, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateWorkflowCategory", ReplyAction="http://tempuri.org/IAdministration/CreateWorkflowCategoryResponse")]
        System.Threading.Tasks.Task<int> CreateWorkflowCategoryAsync(WorkflowCategory newCategory, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateWorkflowDisplayName", ReplyAction="http://tempuri.org/IAdministration/CreateWorkflowDisplayNameResponse")]
        int CreateWorkflowDisplayName(WorkflowDisplayName newDisplayName, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateWorkflowDisplayName", ReplyAction="http://tempuri.org/IAdministration/CreateWorkflowDisplayNameResponse")]
        System.Threading.Tasks.Task<int> CreateWorkflowDisplayNameAsync(WorkflowDisplayName newDisplayName, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateWorkflowVersion", ReplyAction="http://tempuri.org/IAdministration/CreateWorkflowVersionResponse")]
        int CreateWorkflowVersion(WorkflowVersion newVersion, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateWorkflowVersion", ReplyAction="http://tempuri.org/IAdministration/CreateWorkflowVersionResponse")]
        System.Threading.Tasks.Task<int> CreateWorkflowVersionAsync(WorkflowVersion newVersion, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGVsWFAssigned", ReplyAction="http://tempuri.org/IAdministration/GetGVsWFAssignedResponse")]
        System.Collections.Generic.List<int> GetGVsWFAssigned(string gvName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetGVsWFAssigned", ReplyAction="http://tempuri.org/IAdministration/GetGVsWFAssignedResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<int>> GetGVsWFAssignedAsync(string gvName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ReplaceGVLastProfileForWorkflow", ReplyAction="http://tempuri.org/IAdministration/ReplaceGVLastProfileForWorkflowResponse")]
        bool ReplaceGVLastProfileForWorkflow(int timestampId, string gvName, string newGVName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ReplaceGVLastProfileForWorkflow", ReplyAction="http://tempuri.org/IAdministration/ReplaceGVLastProfileForWorkflowResponse")]
        System.Threading.Tasks.Task<bool> ReplaceGVLastProfileForWorkflowAsync(int timestampId, string gvName, string newGVName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateNewWorkflow", ReplyAction="http://tempuri.org/IAdministration/CreateNewWorkflowResponse")]
        int CreateNewWorkflow(WorkflowTimestamp newWorklow, string username, int tenantId, string token, bool isClonedWf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CreateNewWorkflow", ReplyAction="http://tempuri.org/IAdministration/CreateNewWorkflowResponse")]
        System.Threading.Tasks.Task<int> CreateNewWorkflowAsync(WorkflowTimestamp newWorklow, string username, int tenantId, string token, bool isClonedWf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDisplayNameCount", ReplyAction="http://tempuri.org/IAdministration/GetDisplayNameCountResponse")]
        int GetDisplayNameCount(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDisplayNameCount", ReplyAction="http://tempuri.org/IAdministration/GetDisplayNameCountResponse")]
        System.Threading.Tasks.Task<int> GetDisplayNameCountAsync(int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ClearPersistFlag", ReplyAction="http://tempuri.org/IAdministration/ClearPersistFlagResponse")]
        bool ClearPersistFlag(string wfGuid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ClearPersistFlag", ReplyAction="http://tempuri.org/IAdministration/ClearPersistFlagResponse")]
        System.Threading.Tasks.Task<bool> ClearPersistFlagAsync(string wfGuid, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCatChildrenIds", ReplyAction="http://tempuri.org/IAdministration/GetCatChildrenIdsResponse")]
        System.Collections.Generic.List<int> GetCatChildrenIds(int catID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCatChildrenIds", ReplyAction="http://tempuri.org/IAdministration/GetCatChildrenIdsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<int>> GetCatChildrenIdsAsync(int catID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCatChildrenIdsFirstLevel", ReplyAction="http://tempuri.org/IAdministration/GetCatChildrenIdsFirstLevelResponse")]
        System.Collections.Generic.List<int> GetCatChildrenIdsFirstLevel(int catID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCatChildrenIdsFirstLevel", ReplyAction="http://tempuri.org/IAdministration/GetCatChildrenIdsFirstLevelResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<int>> GetCatChildrenIdsFirstLevelAsync(int catID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCatParentId", ReplyAction="http://tempuri.org/IAdministration/GetCatParentIdResponse")]
        System.Nullable<int> GetCatParentId(System.Nullable<int> catId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCatParentId", ReplyAction="http://tempuri.org/IAdministration/GetCatParentIdResponse")]
        System.Threading.Tasks.Task<System.Nullable<int>> GetCatParentIdAsync(System.Nullable<int> catId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckinWorkflow", ReplyAction="http://tempuri.org/IAdministration/CheckinWorkflowResponse")]
        int CheckinWorkflow(WorkflowTimestamp newWorklow, string username, int tenantId, string token, bool isClonedWf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckinWorkflow", ReplyAction="http://tempuri.org/IAdministration/CheckinWorkflowResponse")]
        System.Threading.Tasks.Task<int> CheckinWorkflowAsync(WorkflowTimestamp newWorklow, string username, int tenantId, string token, bool isClonedWf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetCategoryIndex", ReplyAction="http://tempuri.org/IAdministration/SetCategoryIndexResponse")]
        void SetCategoryIndex(int categoryID, int orderIndex, int parentID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetCategoryIndex", ReplyAction="http://tempuri.org/IAdministration/SetCategoryIndexResponse")]
        System.Threading.Tasks.Task SetCategoryIndexAsync(int categoryID, int orderIndex, int parentID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ChangeDefaultWorkflowTimestamp", ReplyAction="http://tempuri.org/IAdministration/ChangeDefaultWorkflowTimestampResponse")]
        bool ChangeDefaultWorkflowTimestamp(WorkflowTimestamp timestamp, bool isDefault, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ChangeDefaultWorkflowTimestamp", ReplyAction="http://tempuri.org/IAdministration/ChangeDefaultWorkflowTimestampResponse")]
        System.Threading.Tasks.Task<bool> ChangeDefaultWorkflowTimestampAsync(WorkflowTimestamp timestamp, bool isDefault, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ChangeAutostartWorkflowTimestamp", ReplyAction="http://tempuri.org/IAdministration/ChangeAutostartWorkflowTimestampResponse")]
        bool ChangeAutostartWorkflowTimestamp(WorkflowTimestamp timestamp, bool isAutostart, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ChangeAutostartWorkflowTimestamp", ReplyAction="http://tempuri.org/IAdministration/ChangeAutostartWorkflowTimestampResponse")]
        System.Threading.Tasks.Task<bool> ChangeAutostartWorkflowTimestampAsync(WorkflowTimestamp timestamp, bool isAutostart, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateWorkflowTimestamp", ReplyAction="http://tempuri.org/IAdministration/UpdateWorkflowTimestampResponse")]
        bool UpdateWorkflowTimestamp(WorkflowTimestamp existingWorkflow, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateWorkflowTimestamp", ReplyAction="http://tempuri.org/IAdministration/UpdateWorkflowTimestampResponse")]
        System.Threading.Tasks.Task<bool> UpdateWorkflowTimestampAsync(WorkflowTimestamp existingWorkflow, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AssignGVsToTimestamp", ReplyAction="http://tempuri.org/IAdministration/AssignGVsToTimestampResponse")]
        bool AssignGVsToTimestamp(int id_WorkfowTimestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AssignGVsToTimestamp", ReplyAction="http://tempuri.org/IAdministration/AssignGVsToTimestampResponse")]
        System.Threading.Tasks.Task<bool> AssignGVsToTimestampAsync(int id_WorkfowTimestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditWorkflowDisplayName", ReplyAction="http://tempuri.org/IAdministration/EditWorkflowDisplayNameResponse")]
        bool EditWorkflowDisplayName(WorkflowDisplayName name, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditWorkflowDisplayName", ReplyAction="http://tempuri.org/IAdministration/EditWorkflowDisplayNameResponse")]
        System.Threading.Tasks.Task<bool> EditWorkflowDisplayNameAsync(WorkflowDisplayName name, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditWorkflowVersion", ReplyAction="http://tempuri.org/IAdministration/EditWorkflowVersionResponse")]
        bool EditWorkflowVersion(WorkflowVersion version, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditWorkflowVersion", ReplyAction="http://tempuri.org/IAdministration/EditWorkflowVersionResponse")]
        System.Threading.Tasks.Task<bool> EditWorkflowVersionAsync(WorkflowVersion version, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditWorkflowCategory", ReplyAction="http://tempuri.org/IAdministration/EditWorkflowCategoryResponse")]
        bool EditWorkflowCategory(WorkflowCategory category, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditWorkflowCategory", ReplyAction="http://tempuri.org/IAdministration/EditWorkflowCategoryResponse")]
        System.Threading.Tasks.Task<bool> EditWorkflowCategoryAsync(WorkflowCategory category, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteWorkflowTimestamp", ReplyAction="http://tempuri.org/IAdministration/DeleteWorkflowTimestampResponse")]
        bool DeleteWorkflowTimestamp(int id_workflowTimestamp, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteWorkflowTimestamp", ReplyAction="http://tempuri.org/IAdministration/DeleteWorkflowTimestampResponse")]
        System.Threading.Tasks.Task<bool> DeleteWorkflowTimestampAsync(int id_workflowTimestamp, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteWorkflowVersion", ReplyAction="http://tempuri.org/IAdministration/DeleteWorkflowVersionResponse")]
        bool DeleteWorkflowVersion(int id_workflowVersion, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteWorkflowVersion", ReplyAction="http://tempuri.org/IAdministration/DeleteWorkflowVersionResponse")]
        System.Threading.Tasks.Task<bool> DeleteWorkflowVersionAsync(int id_workflowVersion, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteWorkflowDisplayName", ReplyAction="http://tempuri.org/IAdministration/DeleteWorkflowDisplayNameResponse")]
        bool DeleteWorkflowDisplayName(int id_workflowDisplayName, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteWorkflowDisplayName", ReplyAction="http://tempuri.org/IAdministration/DeleteWorkflowDisplayNameResponse")]
        System.Threading.Tasks.Task<bool> DeleteWorkflowDisplayNameAsync(int id_workflowDisplayName, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteWorkflowCategory", ReplyAction="http://tempuri.org/IAdministration/DeleteWorkflowCategoryResponse")]
        bool DeleteWorkflowCategory(int id_workflowCategory, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteWorkflowCategory", ReplyAction="http://tempuri.org/IAdministration/DeleteWorkflowCategoryResponse")]
        System.Threading.Tasks.Task<bool> DeleteWorkflowCategoryAsync(int id_workflowCategory, string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMaxOrderIndexForParentCategories", ReplyAction="http://tempuri.org/IAdministration/GetMaxOrderIndexForParentCategoriesResponse")]
        int GetMaxOrderIndexForParentCategories(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMaxOrderIndexForParentCategories", ReplyAction="http://tempuri.org/IAdministration/GetMaxOrderIndexForParentCategoriesResponse")]
        System.Threading.Tasks.Task<int> GetMaxOrderIndexForParentCategoriesAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/MergeCategories", ReplyAction="http://tempuri.org/IAdministration/MergeCategoriesResponse")]
        bool MergeCategories(WorkflowCategory categResult, WorkflowCategory cat, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/MergeCategories", ReplyAction="http://tempuri.org/IAdministration/MergeCategoriesResponse")]
        System.Threading.Tasks.Task<bool> MergeCategoriesAsync(WorkflowCategory categResult, WorkflowCategory cat, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeGroups", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeGroupsResponse")]
        System.Collections.Generic.Dictionary<string, int> GetRuntimeGroups(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeGroups", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeGroupsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetRuntimeGroupsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeGroupID", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeGroupIDResponse")]
        System.Nullable<int> GetRuntimeGroupID(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeGroupID", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeGroupIDResponse")]
        System.Threading.Tasks.Task<System.Nullable<int>> GetRuntimeGroupIDAsync(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLinuxRuntimeGroups", ReplyAction="http://tempuri.org/IAdministration/GetLinuxRuntimeGroupsResponse")]
        System.Collections.Generic.Dictionary<string, int> GetLinuxRuntimeGroups(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLinuxRuntimeGroups", ReplyAction="http://tempuri.org/IAdministration/GetLinuxRuntimeGroupsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetLinuxRuntimeGroupsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWindowsRuntimeGroups", ReplyAction="http://tempuri.org/IAdministration/GetWindowsRuntimeGroupsResponse")]
        System.Collections.Generic.Dictionary<string, int> GetWindowsRuntimeGroups(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWindowsRuntimeGroups", ReplyAction="http://tempuri.org/IAdministration/GetWindowsRuntimeGroupsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetWindowsRuntimeGroupsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCategories", ReplyAction="http://tempuri.org/IAdministration/GetCategoriesResponse")]
        System.Collections.Generic.Dictionary<string, int> GetCategories(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCategories", ReplyAction="http://tempuri.org/IAdministration/GetCategoriesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetCategoriesAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeGroupsWithAny", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeGroupsWithAnyResponse")]
        System.Collections.Generic.Dictionary<string, int> GetRuntimeGroupsWithAny(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeGroupsWithAny", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeGroupsWithAnyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetRuntimeGroupsWithAnyAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddWFHistoryLog", ReplyAction="http://tempuri.org/IAdministration/AddWFHistoryLogResponse")]
        bool AddWFHistoryLog(int idDipsName, System.Nullable<int> idTimestamp, System.DateTime timestamp, string identifier, string Operation, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddWFHistoryLog", ReplyAction="http://tempuri.org/IAdministration/AddWFHistoryLogResponse")]
        System.Threading.Tasks.Task<bool> AddWFHistoryLogAsync(int idDipsName, System.Nullable<int> idTimestamp, System.DateTime timestamp, string identifier, string Operation, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWfHistory", ReplyAction="http://tempuri.org/IAdministration/GetWfHistoryResponse")]
        System.Collections.Generic.List<WfChangesHistoryLog_DTO> GetWfHistory(int idDips, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWfHistory", ReplyAction="http://tempuri.org/IAdministration/GetWfHistoryResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WfChangesHistoryLog_DTO>> GetWfHistoryAsync(int idDips, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWindowsRuntimeGroupsWithAny", ReplyAction="http://tempuri.org/IAdministration/GetWindowsRuntimeGroupsWithAnyResponse")]
        System.Collections.Generic.Dictionary<string, int> GetWindowsRuntimeGroupsWithAny(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetWindowsRuntimeGroupsWithAny", ReplyAction="http://tempuri.org/IAdministration/GetWindowsRuntimeGroupsWithAnyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetWindowsRuntimeGroupsWithAnyAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeGropupNameForID", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeGropupNameForIDResponse")]
        string GetRuntimeGropupNameForID(int groupID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeGropupNameForID", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeGropupNameForIDResponse")]
        System.Threading.Tasks.Task<string> GetRuntimeGropupNameForIDAsync(int groupID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddCheckout", ReplyAction="http://tempuri.org/IAdministration/AddCheckoutResponse")]
        int AddCheckout(int id_timestamp, int id_group_child, string machine, string token, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddCheckout", ReplyAction="http://tempuri.org/IAdministration/AddCheckoutResponse")]
        System.Threading.Tasks.Task<int> AddCheckoutAsync(int id_timestamp, int id_group_child, string machine, string token, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RemoveCheckout", ReplyAction="http://tempuri.org/IAdministration/RemoveCheckoutResponse")]
        bool RemoveCheckout(int id_checkout, string token, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RemoveCheckout", ReplyAction="http://tempuri.org/IAdministration/RemoveCheckoutResponse")]
        System.Threading.Tasks.Task<bool> RemoveCheckoutAsync(int id_checkout, string token, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EnableDcenterLicensedWorkflows", ReplyAction="http://tempuri.org/IAdministration/EnableDcenterLicensedWorkflowsResponse")]
        bool EnableDcenterLicensedWorkflows(string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EnableDcenterLicensedWorkflows", ReplyAction="http://tempuri.org/IAdministration/EnableDcenterLicensedWorkflowsResponse")]
        System.Threading.Tasks.Task<bool> EnableDcenterLicensedWorkflowsAsync(string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DisableDcenterLicensedWorkflows", ReplyAction="http://tempuri.org/IAdministration/DisableDcenterLicensedWorkflowsResponse")]
        bool DisableDcenterLicensedWorkflows(string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DisableDcenterLicensedWorkflows", ReplyAction="http://tempuri.org/IAdministration/DisableDcenterLicensedWorkflowsResponse")]
        System.Threading.Tasks.Task<bool> DisableDcenterLicensedWorkflowsAsync(string username, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsWFTimestampReadOnly", ReplyAction="http://tempuri.org/IAdministration/IsWFTimestampReadOnlyResponse")]
        bool IsWFTimestampReadOnly(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsWFTimestampReadOnly", ReplyAction="http://tempuri.org/IAdministration/IsWFTimestampReadOnlyResponse")]
        System.Threading.Tasks.Task<bool> IsWFTimestampReadOnlyAsync(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsCategoryReadOnly", ReplyAction="http://tempuri.org/IAdministration/IsCategoryReadOnlyResponse")]
        bool IsCategoryReadOnly(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsCategoryReadOnly", ReplyAction="http://tempuri.org/IAdministration/IsCategoryReadOnlyResponse")]
        System.Threading.Tasks.Task<bool> IsCategoryReadOnlyAsync(string name, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LoadProfileForWorkflow", ReplyAction="http://tempuri.org/IAdministration/LoadProfileForWorkflowResponse")]
        string LoadProfileForWorkflow(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LoadProfileForWorkflow", ReplyAction="http://tempuri.org/IAdministration/LoadProfileForWorkflowResponse")]
        System.Threading.Tasks.Task<string> LoadProfileForWorkflowAsync(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LoadProfileByID", ReplyAction="http://tempuri.org/IAdministration/LoadProfileByIDResponse")]
        bool LoadProfileByID(int profileID, int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LoadProfileByID", ReplyAction="http://tempuri.org/IAdministration/LoadProfileByIDResponse")]
        System.Threading.Tasks.Task<bool> LoadProfileByIDAsync(int profileID, int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ResetProfileById", ReplyAction="http://tempuri.org/IAdministration/ResetProfileByIdResponse")]
        bool ResetProfileById(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ResetProfileById", ReplyAction="http://tempuri.org/IAdministration/ResetProfileByIdResponse")]
        System.Threading.Tasks.Task<bool> ResetProfileByIdAsync(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetJSVariablesForWorkflow", ReplyAction="http://tempuri.org/IAdministration/GetJSVariablesForWorkflowResponse")]
        System.Collections.Generic.List<JavascriptVariable_DTO> GetJSVariablesForWorkflow(int timestampId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetJSVariablesForWorkflow", ReplyAction="http://tempuri.org/IAdministration/GetJSVariablesForWorkflowResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<JavascriptVariable_DTO>> GetJSVariablesForWorkflowAsync(int timestampId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetJsVariableById", ReplyAction="http://tempuri.org/IAdministration/GetJsVariableByIdResponse")]
        JavascriptVariable_DTO GetJsVariableById(int varId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetJsVariableById", ReplyAction="http://tempuri.org/IAdministration/GetJsVariableByIdResponse")]
        System.Threading.Tasks.Task<JavascriptVariable_DTO> GetJsVariableByIdAsync(int varId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddJsVariable", ReplyAction="http://tempuri.org/IAdministration/AddJsVariableResponse")]
        int AddJsVariable(int timestampId, string name, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddJsVariable", ReplyAction="http://tempuri.org/IAdministration/AddJsVariableResponse")]
        System.Threading.Tasks.Task<int> AddJsVariableAsync(int timestampId, string name, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteJsVariable", ReplyAction="http://tempuri.org/IAdministration/DeleteJsVariableResponse")]
        bool DeleteJsVariable(int idJsVar, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteJsVariable", ReplyAction="http://tempuri.org/IAdministration/DeleteJsVariableResponse")]
        System.Threading.Tasks.Task<bool> DeleteJsVariableAsync(int idJsVar, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RunJSVarScript", ReplyAction="http://tempuri.org/IAdministration/RunJSVarScriptResponse")]
        string RunJSVarScript(string script, string varName, object varValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RunJSVarScript", ReplyAction="http://tempuri.org/IAdministration/RunJSVarScriptResponse")]
        System.Threading.Tasks.Task<string> RunJSVarScriptAsync(string script, string varName, object varValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetDependencyTriggerBehaviour", ReplyAction="http://tempuri.org/IAdministration/SetDependencyTriggerBehaviourResponse")]
        bool SetDependencyTriggerBehaviour(int timestampID, bool triggerOnNext, bool perGroup, bool onEmpty, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetDependencyTriggerBehaviour", ReplyAction="http://tempuri.org/IAdministration/SetDependencyTriggerBehaviourResponse")]
        System.Threading.Tasks.Task<bool> SetDependencyTriggerBehaviourAsync(int timestampID, bool triggerOnNext, bool perGroup, bool onEmpty, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AssignParameterGroup", ReplyAction="http://tempuri.org/IAdministration/AssignParameterGroupResponse")]
        bool AssignParameterGroup(int parameterId, int parameterGroupID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AssignParameterGroup", ReplyAction="http://tempuri.org/IAdministration/AssignParameterGroupResponse")]
        System.Threading.Tasks.Task<bool> AssignParameterGroupAsync(int parameterId, int parameterGroupID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UnassignParameterGroup", ReplyAction="http://tempuri.org/IAdministration/UnassignParameterGroupResponse")]
        bool UnassignParameterGroup(int parameterId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UnassignParameterGroup", ReplyAction="http://tempuri.org/IAdministration/UnassignParameterGroupResponse")]
        System.Threading.Tasks.Task<bool> UnassignParameterGroupAsync(int parameterId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetScript", ReplyAction="http://tempuri.org/IAdministration/GetScriptResponse")]
        RALVIDOR.Flowster.Administrator.AdministrationService.CScript GetScript(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetScript", ReplyAction="http://tempuri.org/IAdministration/GetScriptResponse")]
        System.Threading.Tasks.Task<RALVIDOR.Flowster.Administrator.AdministrationService.CScript> GetScriptAsync(int id, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddVersion", ReplyAction="http://tempuri.org/IAdministration/AddVersionResponse")]
        int AddVersion(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddVersion", ReplyAction="http://tempuri.org/IAdministration/AddVersionResponse")]
        System.Threading.Tasks.Task<int> AddVersionAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteVersion", ReplyAction="http://tempuri.org/IAdministration/DeleteVersionResponse")]
        bool DeleteVersion(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteVersion", ReplyAction="http://tempuri.org/IAdministration/DeleteVersionResponse")]
        System.Threading.Tasks.Task<bool> DeleteVersionAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/VersionExists", ReplyAction="http://tempuri.org/IAdministration/VersionExistsResponse")]
        bool VersionExists(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/VersionExists", ReplyAction="http://tempuri.org/IAdministration/VersionExistsResponse")]
        System.Threading.Tasks.Task<bool> VersionExistsAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ToogleScriptActive", ReplyAction="http://tempuri.org/IAdministration/ToogleScriptActiveResponse")]
        bool ToogleScriptActive(RALVIDOR.Flowster.Administrator.AdministrationService.CScript script, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/ToogleScriptActive", ReplyAction="http://tempuri.org/IAdministration/ToogleScriptActiveResponse")]
        System.Threading.Tasks.Task<bool> ToogleScriptActiveAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScript script, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditScriptVersion", ReplyAction="http://tempuri.org/IAdministration/EditScriptVersionResponse")]
        bool EditScriptVersion(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditScriptVersion", ReplyAction="http://tempuri.org/IAdministration/EditScriptVersionResponse")]
        System.Threading.Tasks.Task<bool> EditScriptVersionAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptVersion version, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditScript", ReplyAction="http://tempuri.org/IAdministration/EditScriptResponse")]
        bool EditScript(RALVIDOR.Flowster.Administrator.AdministrationService.CScript script, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditScript", ReplyAction="http://tempuri.org/IAdministration/EditScriptResponse")]
        System.Threading.Tasks.Task<bool> EditScriptAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScript script, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteScript", ReplyAction="http://tempuri.org/IAdministration/DeleteScriptResponse")]
        bool DeleteScript(RALVIDOR.Flowster.Administrator.AdministrationService.CScript script, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteScript", ReplyAction="http://tempuri.org/IAdministration/DeleteScriptResponse")]
        System.Threading.Tasks.Task<bool> DeleteScriptAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScript script, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteScriptFolder", ReplyAction="http://tempuri.org/IAdministration/DeleteScriptFolderResponse")]
        bool DeleteScriptFolder(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptFolder folder, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteScriptFolder", ReplyAction="http://tempuri.org/IAdministration/DeleteScriptFolderResponse")]
        System.Threading.Tasks.Task<bool> DeleteScriptFolderAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CScriptFolder folder, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getAllScripts", ReplyAction="http://tempuri.org/IAdministration/getAllScriptsResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript> getAllScripts(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getAllScripts", ReplyAction="http://tempuri.org/IAdministration/getAllScriptsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript>> getAllScriptsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsScriptUsedByTimestamp", ReplyAction="http://tempuri.org/IAdministration/IsScriptUsedByTimestampResponse")]
        bool IsScriptUsedByTimestamp(int scriptID, int tenantId, string token, System.Nullable<int> timestampID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsScriptUsedByTimestamp", ReplyAction="http://tempuri.org/IAdministration/IsScriptUsedByTimestampResponse")]
        System.Threading.Tasks.Task<bool> IsScriptUsedByTimestampAsync(int scriptID, int tenantId, string token, System.Nullable<int> timestampID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddScriptTimestampMapping", ReplyAction="http://tempuri.org/IAdministration/AddScriptTimestampMappingResponse")]
        bool AddScriptTimestampMapping(int scriptID, int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddScriptTimestampMapping", ReplyAction="http://tempuri.org/IAdministration/AddScriptTimestampMappingResponse")]
        System.Threading.Tasks.Task<bool> AddScriptTimestampMappingAsync(int scriptID, int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteScriptTimestampMapping", ReplyAction="http://tempuri.org/IAdministration/DeleteScriptTimestampMappingResponse")]
        bool DeleteScriptTimestampMapping(int scriptID, int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteScriptTimestampMapping", ReplyAction="http://tempuri.org/IAdministration/DeleteScriptTimestampMappingResponse")]
        System.Threading.Tasks.Task<bool> DeleteScriptTimestampMappingAsync(int scriptID, int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteAllScriptsForTimestamp", ReplyAction="http://tempuri.org/IAdministration/DeleteAllScriptsForTimestampResponse")]
        bool DeleteAllScriptsForTimestamp(int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteAllScriptsForTimestamp", ReplyAction="http://tempuri.org/IAdministration/DeleteAllScriptsForTimestampResponse")]
        System.Threading.Tasks.Task<bool> DeleteAllScriptsForTimestampAsync(int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAllScriptsForTimestamp", ReplyAction="http://tempuri.org/IAdministration/GetAllScriptsForTimestampResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript> GetAllScriptsForTimestamp(int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAllScriptsForTimestamp", ReplyAction="http://tempuri.org/IAdministration/GetAllScriptsForTimestampResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript>> GetAllScriptsForTimestampAsync(int timestampID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMatchingScripts", ReplyAction="http://tempuri.org/IAdministration/GetMatchingScriptsResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript> GetMatchingScripts(System.Collections.Generic.List<string> matchingNames, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetMatchingScripts", ReplyAction="http://tempuri.org/IAdministration/GetMatchingScriptsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript>> GetMatchingScriptsAsync(System.Collections.Generic.List<string> matchingNames, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getScriptsForUser", ReplyAction="http://tempuri.org/IAdministration/getScriptsForUserResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript> getScriptsForUser(System.Collections.Generic.List<int> assignedGroupsIDs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getScriptsForUser", ReplyAction="http://tempuri.org/IAdministration/getScriptsForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScript>> getScriptsForUserAsync(System.Collections.Generic.List<int> assignedGroupsIDs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getScriptFolderForUser", ReplyAction="http://tempuri.org/IAdministration/getScriptFolderForUserResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScriptFolder> getScriptFolderForUser(System.Collections.Generic.List<int> assignedGroupsIDs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/getScriptFolderForUser", ReplyAction="http://tempuri.org/IAdministration/getScriptFolderForUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CScriptFolder>> getScriptFolderForUserAsync(System.Collections.Generic.List<int> assignedGroupsIDs, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetEndpointsData", ReplyAction="http://tempuri.org/IAdministration/GetEndpointsDataResponse")]
        System.Collections.Generic.List<ExecutionAgentEndpoint> GetEndpointsData(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetEndpointsData", ReplyAction="http://tempuri.org/IAdministration/GetEndpointsDataResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ExecutionAgentEndpoint>> GetEndpointsDataAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeGroupsClass", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeGroupsClassResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Runtime_Group_DTO> GetRuntimeGroupsClass(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeGroupsClass", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeGroupsClassResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Runtime_Group_DTO>> GetRuntimeGroupsClassAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddRuntimeGroup", ReplyAction="http://tempuri.org/IAdministration/AddRuntimeGroupResponse")]
        bool AddRuntimeGroup(string groupName, System.Nullable<bool> type, string loggedUser, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddRuntimeGroup", ReplyAction="http://tempuri.org/IAdministration/AddRuntimeGroupResponse")]
        System.Threading.Tasks.Task<bool> AddRuntimeGroupAsync(string groupName, System.Nullable<bool> type, string loggedUser, string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditRuntimeGroup", ReplyAction="http://tempuri.org/IAdministration/EditRuntimeGroupResponse")]
        bool EditRuntimeGroup(int grpID, string groupName, System.Nullable<bool> type, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditRuntimeGroup", ReplyAction="http://tempuri.org/IAdministration/EditRuntimeGroupResponse")]
        System.Threading.Tasks.Task<bool> EditRuntimeGroupAsync(int grpID, string groupName, System.Nullable<bool> type, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteRuntimeGroup", ReplyAction="http://tempuri.org/IAdministration/DeleteRuntimeGroupResponse")]
        bool DeleteRuntimeGroup(int grpID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteRuntimeGroup", ReplyAction="http://tempuri.org/IAdministration/DeleteRuntimeGroupResponse")]
        System.Threading.Tasks.Task<bool> DeleteRuntimeGroupAsync(int grpID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeTypesClass", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeTypesClassResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Runtime_Type_DTO> GetRuntimeTypesClass(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRuntimeTypesClass", ReplyAction="http://tempuri.org/IAdministration/GetRuntimeTypesClassResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Runtime_Type_DTO>> GetRuntimeTypesClassAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveEndpointChanges", ReplyAction="http://tempuri.org/IAdministration/SaveEndpointChangesResponse")]
        bool SaveEndpointChanges(System.Collections.Generic.List<ExecutionAgentEndpoint> endpointsList, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveEndpointChanges", ReplyAction="http://tempuri.org/IAdministration/SaveEndpointChangesResponse")]
        System.Threading.Tasks.Task<bool> SaveEndpointChangesAsync(System.Collections.Generic.List<ExecutionAgentEndpoint> endpointsList, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddNewEndpoint", ReplyAction="http://tempuri.org/IAdministration/AddNewEndpointResponse")]
        bool AddNewEndpoint(RALVIDOR.Flowster.Administrator.AdministrationService.Runtime_Binding_DTO endpoint, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddNewEndpoint", ReplyAction="http://tempuri.org/IAdministration/AddNewEndpointResponse")]
        System.Threading.Tasks.Task<bool> AddNewEndpointAsync(RALVIDOR.Flowster.Administrator.AdministrationService.Runtime_Binding_DTO endpoint, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditEndpoint", ReplyAction="http://tempuri.org/IAdministration/EditEndpointResponse")]
        bool EditEndpoint(ExecutionAgentEndpoint endpoint, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditEndpoint", ReplyAction="http://tempuri.org/IAdministration/EditEndpointResponse")]
        System.Threading.Tasks.Task<bool> EditEndpointAsync(ExecutionAgentEndpoint endpoint, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteEndpoint", ReplyAction="http://tempuri.org/IAdministration/DeleteEndpointResponse")]
        bool DeleteEndpoint(int endpointID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteEndpoint", ReplyAction="http://tempuri.org/IAdministration/DeleteEndpointResponse")]
        System.Threading.Tasks.Task<bool> DeleteEndpointAsync(int endpointID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetADDomains", ReplyAction="http://tempuri.org/IAdministration/GetADDomainsResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain> GetADDomains(int tenantId, string token, bool skipDomainController);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetADDomains", ReplyAction="http://tempuri.org/IAdministration/GetADDomainsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain>> GetADDomainsAsync(int tenantId, string token, bool skipDomainController);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetFullADDomains", ReplyAction="http://tempuri.org/IAdministration/GetFullADDomainsResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain> GetFullADDomains(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetFullADDomains", ReplyAction="http://tempuri.org/IAdministration/GetFullADDomainsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain>> GetFullADDomainsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddDomain", ReplyAction="http://tempuri.org/IAdministration/AddDomainResponse")]
        bool AddDomain(RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddDomain", ReplyAction="http://tempuri.org/IAdministration/AddDomainResponse")]
        System.Threading.Tasks.Task<bool> AddDomainAsync(RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckUserDomainUsed", ReplyAction="http://tempuri.org/IAdministration/CheckUserDomainUsedResponse")]
        bool CheckUserDomainUsed(string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckUserDomainUsed", ReplyAction="http://tempuri.org/IAdministration/CheckUserDomainUsedResponse")]
        System.Threading.Tasks.Task<bool> CheckUserDomainUsedAsync(string domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteDomain", ReplyAction="http://tempuri.org/IAdministration/DeleteDomainResponse")]
        bool DeleteDomain(RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteDomain", ReplyAction="http://tempuri.org/IAdministration/DeleteDomainResponse")]
        System.Threading.Tasks.Task<bool> DeleteDomainAsync(RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditDomain", ReplyAction="http://tempuri.org/IAdministration/EditDomainResponse")]
        bool EditDomain(RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditDomain", ReplyAction="http://tempuri.org/IAdministration/EditDomainResponse")]
        System.Threading.Tasks.Task<bool> EditDomainAsync(RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain domain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/StartSession", ReplyAction="http://tempuri.org/IAdministration/StartSessionResponse")]
        int StartSession(string username, string machinename, string type, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/StartSession", ReplyAction="http://tempuri.org/IAdministration/StartSessionResponse")]
        System.Threading.Tasks.Task<int> StartSessionAsync(string username, string machinename, string type, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EndSession", ReplyAction="http://tempuri.org/IAdministration/EndSessionResponse")]
        bool EndSession(int sessionID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EndSession", ReplyAction="http://tempuri.org/IAdministration/EndSessionResponse")]
        System.Threading.Tasks.Task<bool> EndSessionAsync(int sessionID, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CloseNonActiveSessions", ReplyAction="http://tempuri.org/IAdministration/CloseNonActiveSessionsResponse")]
        bool CloseNonActiveSessions(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CloseNonActiveSessions", ReplyAction="http://tempuri.org/IAdministration/CloseNonActiveSessionsResponse")]
        System.Threading.Tasks.Task<bool> CloseNonActiveSessionsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateLastActive", ReplyAction="http://tempuri.org/IAdministration/UpdateLastActiveResponse")]
        bool UpdateLastActive(int sessionId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateLastActive", ReplyAction="http://tempuri.org/IAdministration/UpdateLastActiveResponse")]
        System.Threading.Tasks.Task<bool> UpdateLastActiveAsync(int sessionId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAdminSessions", ReplyAction="http://tempuri.org/IAdministration/GetAdminSessionsResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Sessions_DTO> GetAdminSessions(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetAdminSessions", ReplyAction="http://tempuri.org/IAdministration/GetAdminSessionsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Sessions_DTO>> GetAdminSessionsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPortalSessions", ReplyAction="http://tempuri.org/IAdministration/GetPortalSessionsResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Sessions_DTO> GetPortalSessions(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPortalSessions", ReplyAction="http://tempuri.org/IAdministration/GetPortalSessionsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.Sessions_DTO>> GetPortalSessionsAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetScheduleMode", ReplyAction="http://tempuri.org/IAdministration/GetScheduleModeResponse")]
        int GetScheduleMode(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetScheduleMode", ReplyAction="http://tempuri.org/IAdministration/GetScheduleModeResponse")]
        System.Threading.Tasks.Task<int> GetScheduleModeAsync(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCustomGUI", ReplyAction="http://tempuri.org/IAdministration/GetCustomGUIResponse")]
        string GetCustomGUI(int timestampId, int paramGroup, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetCustomGUI", ReplyAction="http://tempuri.org/IAdministration/GetCustomGUIResponse")]
        System.Threading.Tasks.Task<string> GetCustomGUIAsync(int timestampId, int paramGroup, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetScheduleMode", ReplyAction="http://tempuri.org/IAdministration/SetScheduleModeResponse")]
        bool SetScheduleMode(int timestampId, int schedMode, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetScheduleMode", ReplyAction="http://tempuri.org/IAdministration/SetScheduleModeResponse")]
        System.Threading.Tasks.Task<bool> SetScheduleModeAsync(int timestampId, int schedMode, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUserInfoByIP", ReplyAction="http://tempuri.org/IAdministration/GetUserInfoByIPResponse")]
        string GetUserInfoByIP(string ip, string domain, int type, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetUserInfoByIP", ReplyAction="http://tempuri.org/IAdministration/GetUserInfoByIPResponse")]
        System.Threading.Tasks.Task<string> GetUserInfoByIPAsync(string ip, string domain, int type, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRoleById", ReplyAction="http://tempuri.org/IAdministration/GetRoleByIdResponse")]
        RALVIDOR.Flowster.Administrator.AdministrationService.ApprovalRole GetRoleById(int userId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetRoleById", ReplyAction="http://tempuri.org/IAdministration/GetRoleByIdResponse")]
        System.Threading.Tasks.Task<RALVIDOR.Flowster.Administrator.AdministrationService.ApprovalRole> GetRoleByIdAsync(int userId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveParametersCustomGUI", ReplyAction="http://tempuri.org/IAdministration/SaveParametersCustomGUIResponse")]
        bool SaveParametersCustomGUI(int timestampId, int parameterGroupId, string data, string guiWidth, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveParametersCustomGUI", ReplyAction="http://tempuri.org/IAdministration/SaveParametersCustomGUIResponse")]
        System.Threading.Tasks.Task<bool> SaveParametersCustomGUIAsync(int timestampId, int parameterGroupId, string data, string guiWidth, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetParametersCustomGUIWidth", ReplyAction="http://tempuri.org/IAdministration/GetParametersCustomGUIWidthResponse")]
        int GetParametersCustomGUIWidth(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetParametersCustomGUIWidth", ReplyAction="http://tempuri.org/IAdministration/GetParametersCustomGUIWidthResponse")]
        System.Threading.Tasks.Task<int> GetParametersCustomGUIWidthAsync(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckWorkflowFilenameCloneExistance", ReplyAction="http://tempuri.org/IAdministration/CheckWorkflowFilenameCloneExistanceResponse")]
        bool CheckWorkflowFilenameCloneExistance(string fileName, string token, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/CheckWorkflowFilenameCloneExistance", ReplyAction="http://tempuri.org/IAdministration/CheckWorkflowFilenameCloneExistanceResponse")]
        System.Threading.Tasks.Task<bool> CheckWorkflowFilenameCloneExistanceAsync(string fileName, string token, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RebuildCustomGUIAfterCheckIn", ReplyAction="http://tempuri.org/IAdministration/RebuildCustomGUIAfterCheckInResponse")]
        string RebuildCustomGUIAfterCheckIn(RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowTimestamp wf_timestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RebuildCustomGUIAfterCheckIn", ReplyAction="http://tempuri.org/IAdministration/RebuildCustomGUIAfterCheckInResponse")]
        System.Threading.Tasks.Task<string> RebuildCustomGUIAfterCheckInAsync(RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowTimestamp wf_timestamp, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddScheduleWfParameters", ReplyAction="http://tempuri.org/IAdministration/AddScheduleWfParametersResponse")]
        bool AddScheduleWfParameters(int schedId, System.Collections.Generic.List<System.Tuple<string, string, string>> parameters, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddScheduleWfParameters", ReplyAction="http://tempuri.org/IAdministration/AddScheduleWfParametersResponse")]
        System.Threading.Tasks.Task<bool> AddScheduleWfParametersAsync(int schedId, System.Collections.Generic.List<System.Tuple<string, string, string>> parameters, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetScheduleParameters", ReplyAction="http://tempuri.org/IAdministration/GetScheduleParametersResponse")]
        System.Collections.Generic.List<System.Tuple<string, string, string>> GetScheduleParameters(int schedId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetScheduleParameters", ReplyAction="http://tempuri.org/IAdministration/GetScheduleParametersResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<System.Tuple<string, string, string>>> GetScheduleParametersAsync(int schedId, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetFlowsterInstances", ReplyAction="http://tempuri.org/IAdministration/GetFlowsterInstancesResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder> GetFlowsterInstances(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetFlowsterInstances", ReplyAction="http://tempuri.org/IAdministration/GetFlowsterInstancesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder>> GetFlowsterInstancesAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetFlowsterInstancesList", ReplyAction="http://tempuri.org/IAdministration/GetFlowsterInstancesListResponse")]
        System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CInstance> GetFlowsterInstancesList(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetFlowsterInstancesList", ReplyAction="http://tempuri.org/IAdministration/GetFlowsterInstancesListResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CInstance>> GetFlowsterInstancesListAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddFlowsterInstance", ReplyAction="http://tempuri.org/IAdministration/AddFlowsterInstanceResponse")]
        int AddFlowsterInstance(RALVIDOR.Flowster.Administrator.AdministrationService.CInstance instance, RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder folder, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddFlowsterInstance", ReplyAction="http://tempuri.org/IAdministration/AddFlowsterInstanceResponse")]
        System.Threading.Tasks.Task<int> AddFlowsterInstanceAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CInstance instance, RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder folder, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditFlowsterInstance", ReplyAction="http://tempuri.org/IAdministration/EditFlowsterInstanceResponse")]
        bool EditFlowsterInstance(RALVIDOR.Flowster.Administrator.AdministrationService.CInstance instance, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditFlowsterInstance", ReplyAction="http://tempuri.org/IAdministration/EditFlowsterInstanceResponse")]
        System.Threading.Tasks.Task<bool> EditFlowsterInstanceAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CInstance instance, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditFolderInstance", ReplyAction="http://tempuri.org/IAdministration/EditFolderInstanceResponse")]
        bool EditFolderInstance(RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder instance, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/EditFolderInstance", ReplyAction="http://tempuri.org/IAdministration/EditFolderInstanceResponse")]
        System.Threading.Tasks.Task<bool> EditFolderInstanceAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder instance, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteFolderInstance", ReplyAction="http://tempuri.org/IAdministration/DeleteFolderInstanceResponse")]
        bool DeleteFolderInstance(RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder instance, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteFolderInstance", ReplyAction="http://tempuri.org/IAdministration/DeleteFolderInstanceResponse")]
        System.Threading.Tasks.Task<bool> DeleteFolderInstanceAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder instance, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteFlowsterInstance", ReplyAction="http://tempuri.org/IAdministration/DeleteFlowsterInstanceResponse")]
        bool DeleteFlowsterInstance(RALVIDOR.Flowster.Administrator.AdministrationService.CInstance instance, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DeleteFlowsterInstance", ReplyAction="http://tempuri.org/IAdministration/DeleteFlowsterInstanceResponse")]
        System.Threading.Tasks.Task<bool> DeleteFlowsterInstanceAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CInstance instance, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SendFileToService", ReplyAction="http://tempuri.org/IAdministration/SendFileToServiceResponse")]
        void SendFileToService(string fileName, byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SendFileToService", ReplyAction="http://tempuri.org/IAdministration/SendFileToServiceResponse")]
        System.Threading.Tasks.Task SendFileToServiceAsync(string fileName, byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveFileOnService", ReplyAction="http://tempuri.org/IAdministration/SaveFileOnServiceResponse")]
        void SaveFileOnService(string fileName, string networkShare, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SaveFileOnService", ReplyAction="http://tempuri.org/IAdministration/SaveFileOnServiceResponse")]
        System.Threading.Tasks.Task SaveFileOnServiceAsync(string fileName, string networkShare, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddFolderInstance", ReplyAction="http://tempuri.org/IAdministration/AddFolderInstanceResponse")]
        int AddFolderInstance(RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder folder, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/AddFolderInstance", ReplyAction="http://tempuri.org/IAdministration/AddFolderInstanceResponse")]
        System.Threading.Tasks.Task<int> AddFolderInstanceAsync(RALVIDOR.Flowster.Administrator.AdministrationService.CInstanceFolder folder, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RepairBrokenLinksToSnippets", ReplyAction="http://tempuri.org/IAdministration/RepairBrokenLinksToSnippetsResponse")]
        bool RepairBrokenLinksToSnippets(System.Collections.Generic.List<int> timestamps, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RepairBrokenLinksToSnippets", ReplyAction="http://tempuri.org/IAdministration/RepairBrokenLinksToSnippetsResponse")]
        System.Threading.Tasks.Task<bool> RepairBrokenLinksToSnippetsAsync(System.Collections.Generic.List<int> timestamps, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetLanguageType", ReplyAction="http://tempuri.org/IAdministration/SetLanguageTypeResponse")]
        void SetLanguageType(string languageType, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetLanguageType", ReplyAction="http://tempuri.org/IAdministration/SetLanguageTypeResponse")]
        System.Threading.Tasks.Task SetLanguageTypeAsync(string languageType, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLanguageType", ReplyAction="http://tempuri.org/IAdministration/GetLanguageTypeResponse")]
        string GetLanguageType(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetLanguageType", ReplyAction="http://tempuri.org/IAdministration/GetLanguageTypeResponse")]
        System.Threading.Tasks.Task<string> GetLanguageTypeAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DuplicateUsersForGroup", ReplyAction="http://tempuri.org/IAdministration/DuplicateUsersForGroupResponse")]
        bool DuplicateUsersForGroup(string userGroupName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DuplicateUsersForGroup", ReplyAction="http://tempuri.org/IAdministration/DuplicateUsersForGroupResponse")]
        System.Threading.Tasks.Task<bool> DuplicateUsersForGroupAsync(string userGroupName, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertDCSClient", ReplyAction="http://tempuri.org/IAdministration/InsertDCSClientResponse")]
        System.Collections.Generic.Dictionary<string, string> InsertDCSClient(string groupName, string clientName, string clientDescription, string clientHash, string password, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/InsertDCSClient", ReplyAction="http://tempuri.org/IAdministration/InsertDCSClientResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string>> InsertDCSClientAsync(string groupName, string clientName, string clientDescription, string clientHash, string password, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DCSRepairBrokenLinksToSnippets", ReplyAction="http://tempuri.org/IAdministration/DCSRepairBrokenLinksToSnippetsResponse")]
        bool DCSRepairBrokenLinksToSnippets(System.Collections.Generic.List<string> filenames, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/DCSRepairBrokenLinksToSnippets", ReplyAction="http://tempuri.org/IAdministration/DCSRepairBrokenLinksToSnippetsResponse")]
        System.Threading.Tasks.Task<bool> DCSRepairBrokenLinksToSnippetsAsync(System.Collections.Generic.List<string> filenames, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TogglePersistableWorkflows", ReplyAction="http://tempuri.org/IAdministration/TogglePersistableWorkflowsResponse")]
        bool TogglePersistableWorkflows(int tenantId, string token, System.Nullable<bool> persistValue, System.Nullable<int> timestampId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/TogglePersistableWorkflows", ReplyAction="http://tempuri.org/IAdministration/TogglePersistableWorkflowsResponse")]
        System.Threading.Tasks.Task<bool> TogglePersistableWorkflowsAsync(int tenantId, string token, System.Nullable<bool> persistValue, System.Nullable<int> timestampId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RepairPersistableWorkflows", ReplyAction="http://tempuri.org/IAdministration/RepairPersistableWorkflowsResponse")]
        bool RepairPersistableWorkflows(int tenantId, string token, System.Nullable<int> timestampId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/RepairPersistableWorkflows", ReplyAction="http://tempuri.org/IAdministration/RepairPersistableWorkflowsResponse")]
        System.Threading.Tasks.Task<bool> RepairPersistableWorkflowsAsync(int tenantId, string token, System.Nullable<int> timestampId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPersistableState", ReplyAction="http://tempuri.org/IAdministration/GetPersistableStateResponse")]
        bool GetPersistableState(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetPersistableState", ReplyAction="http://tempuri.org/IAdministration/GetPersistableStateResponse")]
        System.Threading.Tasks.Task<bool> GetPersistableStateAsync(int timestampId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDataForOwner", ReplyAction="http://tempuri.org/IAdministration/GetDataForOwnerResponse")]
        System.Data.DataTable GetDataForOwner(string owner, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetDataForOwner", ReplyAction="http://tempuri.org/IAdministration/GetDataForOwnerResponse")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetDataForOwnerAsync(string owner, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateRequestStatus", ReplyAction="http://tempuri.org/IAdministration/UpdateRequestStatusResponse")]
        bool UpdateRequestStatus(string requester, string owner, string shareName, string accessType, bool denied, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/UpdateRequestStatus", ReplyAction="http://tempuri.org/IAdministration/UpdateRequestStatusResponse")]
        System.Threading.Tasks.Task<bool> UpdateRequestStatusAsync(string requester, string owner, string shareName, string accessType, bool denied, int tenantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSuperAdminsCount", ReplyAction="http://tempuri.org/IAdministration/GetSuperAdminsCountResponse")]
        int GetSuperAdminsCount(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetSuperAdminsCount", ReplyAction="http://tempuri.org/IAdministration/GetSuperAdminsCountResponse")]
        System.Threading.Tasks.Task<int> GetSuperAdminsCountAsync(int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LogonTenant", ReplyAction="http://tempuri.org/IAdministration/LogonTenantResponse")]
        System.Collections.Generic.KeyValuePair<bool, int> LogonTenant(string fulluserName, int clientId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/LogonTenant", ReplyAction="http://tempuri.org/IAdministration/LogonTenantResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.KeyValuePair<bool, int>> LogonTenantAsync(string fulluserName, int clientId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/Logon", ReplyAction="http://tempuri.org/IAdministration/LogonResponse")]
        bool Logon(string fulluserName, int clientId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/Logon", ReplyAction="http://tempuri.org/IAdministration/LogonResponse")]
        System.Threading.Tasks.Task<bool> LogonAsync(string fulluserName, int clientId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsUserAdminInGroups", ReplyAction="http://tempuri.org/IAdministration/IsUserAdminInGroupsResponse")]
        bool IsUserAdminInGroups(string fullUsername, int clientId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/IsUserAdminInGroups", ReplyAction="http://tempuri.org/IAdministration/IsUserAdminInGroupsResponse")]
        System.Threading.Tasks.Task<bool> IsUserAdminInGroupsAsync(string fullUsername, int clientId, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/isUserInGroup", ReplyAction="http://tempuri.org/IAdministration/isUserInGroupResponse")]
        bool isUserInGroup(string userName, string groupName, string domain, bool firstCall, string grpDomain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/isUserInGroup", ReplyAction="http://tempuri.org/IAdministration/isUserInGroupResponse")]
        System.Threading.Tasks.Task<bool> isUserInGroupAsync(string userName, string groupName, string domain, bool firstCall, string grpDomain, int tenantId, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetEngineVersion", ReplyAction="http://tempuri.org/IAdministration/GetEngineVersionResponse")]
        string GetEngineVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/GetEngineVersion", ReplyAction="http://tempuri.org/IAdministration/GetEngineVersionResponse")]
        System.Threading.Tasks.Task<string> GetEngineVersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetPlatformGuid", ReplyAction="http://tempuri.org/IAdministration/SetPlatformGuidResponse")]
        bool SetPlatformGuid(string guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministration/SetPlatformGuid", ReplyAction="http://tempuri.org/IAdministration/SetPlatformGuidResponse")]
        System.Threading.Tasks.Task<bool> SetPlatformGuidAsync(string guid);
    }
}
