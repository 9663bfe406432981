/*
 * Forwards the administrative operations of the IAdministration contract to a remote endpoint
 * through the channel that System.ServiceModel.ClientBase supplies. Every method passes its
 * arguments unchanged, in the same order, to the matching operation on base.Channel and returns
 * whatever comes back, with no checking, caching or error handling of its own. Each operation
 * appears twice: a blocking form and an Async form that returns the channel's Task directly, and
 * both forms go through the same channel. Most operations carry a tenant id and a token string,
 * and this class forwards both without reading them. Exceptions from the channel, including
 * communication failures and timeouts, reach the caller unchanged, and once the channel has
 * faulted, later calls on the same instance fail.
 */
namespace RALVIDOR.Flowster.Administrator.AdministrationService {
    public partial class AdministrationClient : System.ServiceModel.ClientBase<IAdministration>, IAdministration {
        
        /// <summary>
        /// Takes no arguments, so the answer depends only on the endpoint this client was built
        /// for; the string is returned as received, null included.
        /// </summary>
        public string GetPlatformGuid() {
            return base.Channel.GetPlatformGuid();
        }
        
        /// <summary>
        /// Async twin of GetPlatformGuid; the channel's task is returned without await, so no
        /// continuation runs inside this class and the caller decides where the result is observed.
        /// </summary>
        public System.Threading.Tasks.Task<string> GetPlatformGuidAsync() {
            return base.Channel.GetPlatformGuidAsync();
        }
        
        /// <summary>
        /// Returns the address text exactly as the service sends it; nothing here parses it, so a
        /// caller building a Uri from it must handle an empty or malformed value itself.
        /// </summary>
        public string GetControllerBaseAddress() {
            return base.Channel.GetControllerBaseAddress();
        }
        
        public System.Threading.Tasks.Task<string> GetControllerBaseAddressAsync() {
            return base.Channel.GetControllerBaseAddressAsync();
        }
        
        /// <summary>
        /// The string comes back unparsed, so any caller that opens a connection with it gets no
        /// validation from this class.
        /// </summary>
        public string GetPlatformLogsConnection() {
            return base.Channel.GetPlatformLogsConnection();
        }
        
        /// <summary>
        /// A failure while starting the call is thrown from this method, while a failure of the
        /// remote call itself surfaces when the returned task is awaited.
        /// </summary>
        public System.Threading.Tasks.Task<string> GetPlatformLogsConnectionAsync() {
            return base.Channel.GetPlatformLogsConnectionAsync();
        }
        
        /// <summary>
        /// The spelling GetPlatormStatus must match the member declared on IAdministration, because
        /// this class implements that interface; renaming it here alone stops the build.
        /// </summary>
        public RALVIDOR.Classes.Products.ComponentBase GetPlatormStatus() {
            return base.Channel.GetPlatormStatus();
        }
        
        public System.Threading.Tasks.Task<RALVIDOR.Classes.Products.ComponentBase> GetPlatormStatusAsync() {
            return base.Channel.GetPlatormStatusAsync();
        }
        
        /// <summary>
        /// The file path is neither resolved nor checked here, so a relative path keeps whatever
        /// meaning the receiving side gives it; a false result and an exception are separate
        /// outcomes for the caller.
        /// </summary>
        public bool RunSQLScriptInstall(string filePath, int tenantId) {
            return base.Channel.RunSQLScriptInstall(filePath, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> RunSQLScriptInstallAsync(string filePath, int tenantId) {
            return base.Channel.RunSQLScriptInstallAsync(filePath, tenantId);
        }
        
        /// <summary>
        /// The query text is the only argument and is sent verbatim, with no tenant id or token
        /// alongside it.
        /// </summary>
        public bool RunSQLScriptInstallTenants(string query) {
            return base.Channel.RunSQLScriptInstallTenants(query);
        }
        
        public System.Threading.Tasks.Task<bool> RunSQLScriptInstallTenantsAsync(string query) {
            return base.Channel.RunSQLScriptInstallTenantsAsync(query);
        }
        
        /// <summary>
        /// The name GetAvailabledCenterRuntimes is fixed by the contract; the int is returned
        /// untouched, and this class gives no special meaning to zero or negative values.
        /// </summary>
        public int GetAvailabledCenterRuntimes(int tenantId, string token) {
            return base.Channel.GetAvailabledCenterRuntimes(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetAvailabledCenterRuntimesAsync(int tenantId, string token) {
            return base.Channel.GetAvailabledCenterRuntimesAsync(tenantId, token);
        }
        
        /// <summary>
        /// Same argument shape as GetAvailabledCenterRuntimes, tenant id then token, and likewise
        /// returns the service's int unchanged.
        /// </summary>
        public int GetAvailableExecutionAgents(int tenantId, string token) {
            return base.Channel.GetAvailableExecutionAgents(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetAvailableExecutionAgentsAsync(int tenantId, string token) {
            return base.Channel.GetAvailableExecutionAgentsAsync(tenantId, token);
        }
        
        /// <summary>
        /// Unlike the two neighbouring queries, which return ints, this one yields only a bool, so
        /// a caller cannot read a number from it.
        /// </summary>
        public bool GetAvailableEngines(int tenantId, string token) {
            return base.Channel.GetAvailableEngines(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> GetAvailableEnginesAsync(int tenantId, string token) {
            return base.Channel.GetAvailableEnginesAsync(tenantId, token);
        }
        
        /// <summary>
        /// Five arguments go out in contract order userName, clientId, domain, tenantId, token;
        /// swapping the two ints or any of the three strings still compiles, so call sites must
        /// keep positions straight.
        /// </summary>
        public string GetRestAPITokenForUser(string userName, int clientId, string domain, int tenantId, string token) {
            return base.Channel.GetRestAPITokenForUser(userName, clientId, domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetRestAPITokenForUserAsync(string userName, int clientId, string domain, int tenantId, string token) {
            return base.Channel.GetRestAPITokenForUserAsync(userName, clientId, domain, tenantId, token);
        }
        
        /// <summary>
        /// Carries only the tenant id and no token, so as far as this client is concerned the
        /// outcome depends on that number alone.
        /// </summary>
        public bool CheckFeatureInstalled(int tenantId) {
            return base.Channel.CheckFeatureInstalled(tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> CheckFeatureInstalledAsync(int tenantId) {
            return base.Channel.CheckFeatureInstalledAsync(tenantId);
        }
        
        /// <summary>
        /// The port is sent as a plain int with no range check, so values outside 0 to 65535 reach
        /// the service unchanged.
        /// </summary>
        public bool IsPortAvailable(int port) {
            return base.Channel.IsPortAvailable(port);
        }
        
        public System.Threading.Tasks.Task<bool> IsPortAvailableAsync(int port) {
            return base.Channel.IsPortAvailableAsync(port);
        }
        
        /// <summary>
        /// Parameterless like the platform getters above; the bool is handed back untouched.
        /// </summary>
        public bool CheckIisMetabase() {
            return base.Channel.CheckIisMetabase();
        }
        
        public System.Threading.Tasks.Task<bool> CheckIisMetabaseAsync() {
            return base.Channel.CheckIisMetabaseAsync();
        }
        
        /// <summary>
        /// The port arrives here as a string while IsPortAvailable takes an int, so a caller that
        /// checks the port first must convert it; the WebserviceInstance returned is a separate
        /// value from the one passed in as far as this method is concerned.
        /// </summary>
        public WebserviceInstance CreateFeature(WebserviceInstance service, string webserviceName, string webservicePort, string webservicePath, int tenantId, string token) {
            return base.Channel.CreateFeature(service, webserviceName, webservicePort, webservicePath, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<WebserviceInstance> CreateFeatureAsync(WebserviceInstance service, string webserviceName, string webservicePort, string webservicePath, int tenantId, string token) {
            return base.Channel.CreateFeatureAsync(service, webserviceName, webservicePort, webservicePath, tenantId, token);
        }
        
        /// <summary>
        /// The parameter order differs from CreateFeature: name and path come before the instance
        /// here, and no port is taken.
        /// </summary>
        public WebserviceInstance DeleteFeature(string webserviceName, string webservicePath, WebserviceInstance webservice, int tenantId, string token) {
            return base.Channel.DeleteFeature(webserviceName, webservicePath, webservice, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<WebserviceInstance> DeleteFeatureAsync(string webserviceName, string webservicePath, WebserviceInstance webservice, int tenantId, string token) {
            return base.Channel.DeleteFeatureAsync(webserviceName, webservicePath, webservice, tenantId, token);
        }
        
        /// <summary>
        /// xmlOutput is an int and timeout a string; both pass through unconverted, so their
        /// accepted formats are whatever the service operation expects.
        /// </summary>
        public string GenerateFeature(WebserviceInstance webservice, int xmlOutput, string timeout, string webserviceName, int tenantId, string token) {
            return base.Channel.GenerateFeature(webservice, xmlOutput, timeout, webserviceName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GenerateFeatureAsync(WebserviceInstance webservice, int xmlOutput, string timeout, string webserviceName, int tenantId, string token) {
            return base.Channel.GenerateFeatureAsync(webservice, xmlOutput, timeout, webserviceName, tenantId, token);
        }
        
        /// <summary>
        /// Returns a folder as a string, whereas PrepareTemplate hands back a DirectoryInfo.
        /// </summary>
        public string GetWebservicesFolder(WebserviceInstance webServiceInstance, int tenantId, string token) {
            return base.Channel.GetWebservicesFolder(webServiceInstance, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetWebservicesFolderAsync(WebserviceInstance webServiceInstance, int tenantId, string token) {
            return base.Channel.GetWebservicesFolderAsync(webServiceInstance, tenantId, token);
        }
        
        /// <summary>
        /// Returns List&lt;object&gt;, the same type WriteWebMethodsToService accepts, so a result
        /// from here can be passed to it directly; the element types are not fixed by this
        /// signature, and no token is sent.
        /// </summary>
        public System.Collections.Generic.List<object> GenerateWebMethods(WorkflowTimestamp workflow, int xmlOutput, int tenantId) {
            return base.Channel.GenerateWebMethods(workflow, xmlOutput, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<object>> GenerateWebMethodsAsync(WorkflowTimestamp workflow, int xmlOutput, int tenantId) {
            return base.Channel.GenerateWebMethodsAsync(workflow, xmlOutput, tenantId);
        }
        
        /// <summary>
        /// Same inputs as GenerateWebMethods but yields a single string instead of a list.
        /// </summary>
        public string GenerateMethod(WorkflowTimestamp workflow, int xmlOutput, int tenantId) {
            return base.Channel.GenerateMethod(workflow, xmlOutput, tenantId);
        }
        
        public System.Threading.Tasks.Task<string> GenerateMethodAsync(WorkflowTimestamp workflow, int xmlOutput, int tenantId) {
            return base.Channel.GenerateMethodAsync(workflow, xmlOutput, tenantId);
        }
        
        /// <summary>
        /// The returned DirectoryInfo has the type that CompileWebService and CopyDirectory take,
        /// so the result can feed either call; timeout is a string here, as in GenerateFeature.
        /// </summary>
        public System.IO.DirectoryInfo PrepareTemplate(WebserviceInstance webservice, string timeout, int tenantId, string token) {
            return base.Channel.PrepareTemplate(webservice, timeout, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.IO.DirectoryInfo> PrepareTemplateAsync(WebserviceInstance webservice, string timeout, int tenantId, string token) {
            return base.Channel.PrepareTemplateAsync(webservice, timeout, tenantId, token);
        }
        
        /// <summary>
        /// Sends neither tenant id nor token, and being void it can pass on no failure signal other
        /// than an exception from the channel.
        /// </summary>
        public void WriteWebMethodsToService(System.Collections.Generic.List<object> methods, System.IO.FileInfo serviceFileInfo) {
            base.Channel.WriteWebMethodsToService(methods, serviceFileInfo);
        }
        
        /// <summary>
        /// Returns a bare Task because the blocking form is void; awaiting it is the only way to
        /// observe completion or failure.
        /// </summary>
        public System.Threading.Tasks.Task WriteWebMethodsToServiceAsync(System.Collections.Generic.List<object> methods, System.IO.FileInfo serviceFileInfo) {
            return base.Channel.WriteWebMethodsToServiceAsync(methods, serviceFileInfo);
        }
        
        /// <summary>
        /// The directory goes out under the parameter name temporaryWebServiceDir; this method
        /// neither inspects nor deletes it and returns the service's string as is.
        /// </summary>
        public string CompileWebService(System.IO.DirectoryInfo temporaryWebServiceDir, int tenantId, string token) {
            return base.Channel.CompileWebService(temporaryWebServiceDir, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> CompileWebServiceAsync(System.IO.DirectoryInfo temporaryWebServiceDir, int tenantId, string token) {
            return base.Channel.CompileWebServiceAsync(temporaryWebServiceDir, tenantId, token);
        }
        
        /// <summary>
        /// source and destination are adjacent DirectoryInfo parameters, so swapping them compiles;
        /// only argument position fixes the copy direction.
        /// </summary>
        public void CopyDirectory(System.IO.DirectoryInfo source, System.IO.DirectoryInfo destination, int tenantId) {
            base.Channel.CopyDirectory(source, destination, tenantId);
        }
        
        public System.Threading.Tasks.Task CopyDirectoryAsync(System.IO.DirectoryInfo source, System.IO.DirectoryInfo destination, int tenantId) {
            return base.Channel.CopyDirectoryAsync(source, destination, tenantId);
        }
        
        /// <summary>
        /// Returns a bool, unlike the web service steps above that return strings or instances, so
        /// false and an exception are two distinct results for the caller.
        /// </summary>
        public bool WriteWebConfig(WebserviceInstance instance, string webserviceName, int tenantId, string token) {
            return base.Channel.WriteWebConfig(instance, webserviceName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> WriteWebConfigAsync(WebserviceInstance instance, string webserviceName, int tenantId, string token) {
            return base.Channel.WriteWebConfigAsync(instance, webserviceName, tenantId, token);
        }
        
        /// <summary>
        /// Sends a CVariable and returns a CVariable; this method writes nothing back into the
        /// argument, so callers that need the service's version must use the returned object.
        /// </summary>
        public CVariable EditClonedVariable(CVariable variable, int tenantId, string token) {
            return base.Channel.EditClonedVariable(variable, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<CVariable> EditClonedVariableAsync(CVariable variable, int tenantId, string token) {
            return base.Channel.EditClonedVariableAsync(variable, tenantId, token);
        }
        
        /// <summary>
        /// getFolders and the other lowercase-initial members keep their contract spelling, because
        /// renaming them breaks the IAdministration implementation; whatever list the channel
        /// yields, empty or null, is returned as is.
        /// </summary>
        public System.Collections.Generic.List<CFolder> getFolders(int tenantId, string token) {
            return base.Channel.getFolders(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CFolder>> getFoldersAsync(int tenantId, string token) {
            return base.Channel.getFoldersAsync(tenantId, token);
        }
        
        /// <summary>
        /// Filters by folder name as a string, whereas getScriptsForFolder selects a folder by int
        /// id.
        /// </summary>
        public System.Collections.Generic.List<CVariable> getVariablesForFolder(string folderName, int tenantId, string token) {
            return base.Channel.getVariablesForFolder(folderName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> getVariablesForFolderAsync(string folderName, int tenantId, string token) {
            return base.Channel.getVariablesForFolderAsync(folderName, tenantId, token);
        }
        
        /// <summary>
        /// assignedGroupsIDs is forwarded whole next to the folder name; an empty or null list is
        /// sent as is, and what it then matches is decided by the service.
        /// </summary>
        public System.Collections.Generic.List<CVariable> getVariablesForFolderAndUser(string folderName, System.Collections.Generic.List<int> assignedGroupsIDs, int tenantId, string token) {
            return base.Channel.getVariablesForFolderAndUser(folderName, assignedGroupsIDs, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> getVariablesForFolderAndUserAsync(string folderName, System.Collections.Generic.List<int> assignedGroupsIDs, int tenantId, string token) {
            return base.Channel.getVariablesForFolderAndUserAsync(folderName, assignedGroupsIDs, tenantId, token);
        }
        
        /// <summary>
        /// The int result is returned to the caller only; this class neither stores it nor copies
        /// it into the folder argument.
        /// </summary>
        public int AddFolder(CFolder folder, int tenantId, string token) {
            return base.Channel.AddFolder(folder, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> AddFolderAsync(CFolder folder, int tenantId, string token) {
            return base.Channel.AddFolderAsync(folder, tenantId, token);
        }
        
        /// <summary>
        /// Whole-object edit returning bool; nothing here compares the folder with its server copy
        /// before sending it.
        /// </summary>
        public bool EditFolder(CFolder folder, int tenantId, string token) {
            return base.Channel.EditFolder(folder, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditFolderAsync(CFolder folder, int tenantId, string token) {
            return base.Channel.EditFolderAsync(folder, tenantId, token);
        }
        
        /// <summary>
        /// defaultAdminGrps is a list separate from the variable and goes in the second position,
        /// before tenantId and token.
        /// </summary>
        public int AddVariable(CVariable variable, System.Collections.Generic.List<int> defaultAdminGrps, int tenantId, string token) {
            return base.Channel.AddVariable(variable, defaultAdminGrps, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> AddVariableAsync(CVariable variable, System.Collections.Generic.List<int> defaultAdminGrps, int tenantId, string token) {
            return base.Channel.AddVariableAsync(variable, defaultAdminGrps, tenantId, token);
        }
        
        public bool EditVariable(CVariable variable, int tenantId, string token) {
            return base.Channel.EditVariable(variable, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditVariableAsync(CVariable variable, int tenantId, string token) {
            return base.Channel.EditVariableAsync(variable, tenantId, token);
        }
        
        /// <summary>
        /// Variable and folder deletion take the whole object rather than an id, unlike
        /// DeleteGVAttribute, which takes only an int.
        /// </summary>
        public bool DeleteVariable(CVariable variable, int tenantId, string token) {
            return base.Channel.DeleteVariable(variable, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteVariableAsync(CVariable variable, int tenantId, string token) {
            return base.Channel.DeleteVariableAsync(variable, tenantId, token);
        }
        
        /// <summary>
        /// This class runs no prior check, such as CheckGVFolderForAnyTimestampsAssigned, before
        /// forwarding the delete.
        /// </summary>
        public bool DeleteFolder(CFolder folder, int tenantId, string token) {
            return base.Channel.DeleteFolder(folder, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteFolderAsync(CFolder folder, int tenantId, string token) {
            return base.Channel.DeleteFolderAsync(folder, tenantId, token);
        }
        
        /// <summary>
        /// Tenant-wide listing with no group filter; getAllVariablesForUser is the variant that
        /// also sends group ids.
        /// </summary>
        public System.Collections.Generic.List<CVariable> getAllVariables(int tenantId, string token) {
            return base.Channel.getAllVariables(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> getAllVariablesAsync(int tenantId, string token) {
            return base.Channel.getAllVariablesAsync(tenantId, token);
        }
        
        /// <summary>
        /// Looks up by a name string and returns WorkflowTimestamp objects, whereas
        /// GetTimestampsForGVByName with the same arguments returns plain strings.
        /// </summary>
        public System.Collections.Generic.List<WorkflowTimestamp> GetGVTimestampsByName(string name, int tenantId, string token) {
            return base.Channel.GetGVTimestampsByName(name, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowTimestamp>> GetGVTimestampsByNameAsync(string name, int tenantId, string token) {
            return base.Channel.GetGVTimestampsByNameAsync(name, tenantId, token);
        }
        
        /// <summary>
        /// Takes both a name and a gvId; both go to the service, and this class does not check that
        /// they refer to the same item.
        /// </summary>
        public bool HasGVComputed(string name, int gvId, int tenantId, string token) {
            return base.Channel.HasGVComputed(name, gvId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> HasGVComputedAsync(string name, int gvId, int tenantId, string token) {
            return base.Channel.HasGVComputedAsync(name, gvId, tenantId, token);
        }
        
        /// <summary>
        /// Only the timestamp id, tenant id and token are sent, so the caller supplies no GV names
        /// or ids for this assignment.
        /// </summary>
        public bool AssignGVsFromDataSourceToTimestamp(int timestampID, int tenantId, string token) {
            return base.Channel.AssignGVsFromDataSourceToTimestamp(timestampID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> AssignGVsFromDataSourceToTimestampAsync(int timestampID, int tenantId, string token) {
            return base.Channel.AssignGVsFromDataSourceToTimestampAsync(timestampID, tenantId, token);
        }
        
        /// <summary>
        /// Void, so no confirmation value comes back; CheckGVTimestampExistence takes timestampId
        /// and paramId too, plus a gvName, and returns a bool.
        /// </summary>
        public void AddGVToWFTimestamp(int timestampId, int paramId, int tenantId, string token) {
            base.Channel.AddGVToWFTimestamp(timestampId, paramId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task AddGVToWFTimestampAsync(int timestampId, int paramId, int tenantId, string token) {
            return base.Channel.AddGVToWFTimestampAsync(timestampId, paramId, tenantId, token);
        }
        
        /// <summary>
        /// Void, with gvName ahead of timestampID; HasGVComputed orders its arguments as name then
        /// gvId, and because these are positional, mixing up ints still compiles.
        /// </summary>
        public void ComputeGVTimestamp(string gvName, int timestampID, int tenantId, string token) {
            base.Channel.ComputeGVTimestamp(gvName, timestampID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task ComputeGVTimestampAsync(string gvName, int timestampID, int tenantId, string token) {
            return base.Channel.ComputeGVTimestampAsync(gvName, timestampID, tenantId, token);
        }
        
        /// <summary>
        /// Both names are strings, old first by parameter name; swapped arguments compile, and with
        /// no return value nothing reveals the mistake.
        /// </summary>
        public void ReplaceGVInTimestamp(string gvName, string newGvName, int tenantId, string token) {
            base.Channel.ReplaceGVInTimestamp(gvName, newGvName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task ReplaceGVInTimestampAsync(string gvName, string newGvName, int tenantId, string token) {
            return base.Channel.ReplaceGVInTimestampAsync(gvName, newGvName, tenantId, token);
        }
        
        /// <summary>
        /// newTimestampId comes before oldTimestampId; both are ints, so reversing them compiles
        /// and is not caught here.
        /// </summary>
        public bool CloneGVDataSourceByTimestampId(int newTimestampId, int oldTimestampId, int tenantId, string token) {
            return base.Channel.CloneGVDataSourceByTimestampId(newTimestampId, oldTimestampId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CloneGVDataSourceByTimestampIdAsync(int newTimestampId, int oldTimestampId, int tenantId, string token) {
            return base.Channel.CloneGVDataSourceByTimestampIdAsync(newTimestampId, oldTimestampId, tenantId, token);
        }
        
        /// <summary>
        /// Returns a list of strings for a folder id, while CheckGVFolderForAnyTimestampsAssigned
        /// takes the same arguments and returns a bool; the two are independent requests.
        /// </summary>
        public System.Collections.Generic.List<string> GVFolderForAnyTimestampsAssigned(int gvFolderID, int tenantId, string token) {
            return base.Channel.GVFolderForAnyTimestampsAssigned(gvFolderID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GVFolderForAnyTimestampsAssignedAsync(int gvFolderID, int tenantId, string token) {
            return base.Channel.GVFolderForAnyTimestampsAssignedAsync(gvFolderID, tenantId, token);
        }
        
        /// <summary>
        /// Puts timestampId first, then the old and new names, unlike ReplaceGVInTimestamp, which
        /// takes no timestamp id and returns nothing.
        /// </summary>
        public bool ReplaceGVsInWFSource(int timestampId, string gvName, string newGVname, int tenantId, string token) {
            return base.Channel.ReplaceGVsInWFSource(timestampId, gvName, newGVname, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> ReplaceGVsInWFSourceAsync(int timestampId, string gvName, string newGVname, int tenantId, string token) {
            return base.Channel.ReplaceGVsInWFSourceAsync(timestampId, gvName, newGVname, tenantId, token);
        }
        
        public System.Collections.Generic.List<string> GetTimestampsForGVByName(string name, int tenantId, string token) {
            return base.Channel.GetTimestampsForGVByName(name, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetTimestampsForGVByNameAsync(string name, int tenantId, string token) {
            return base.Channel.GetTimestampsForGVByNameAsync(name, tenantId, token);
        }
        
        /// <summary>
        /// Maps a timestamp id to CVariable objects, the reverse direction of
        /// GetTimestampsForGlobalVariable, which maps a gvID to strings.
        /// </summary>
        public System.Collections.Generic.List<CVariable> GetTimestampGlobalVariablesById(int timestampId, int tenantId, string token) {
            return base.Channel.GetTimestampGlobalVariablesById(timestampId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> GetTimestampGlobalVariablesByIdAsync(int timestampId, int tenantId, string token) {
            return base.Channel.GetTimestampGlobalVariablesByIdAsync(timestampId, tenantId, token);
        }
        
        /// <summary>
        /// Five positional arguments, three of them ints (timestampId, paramId, tenantId), so their
        /// order must match the contract exactly.
        /// </summary>
        public bool CheckGVTimestampExistence(string gvName, int timestampId, int paramId, int tenantId, string token) {
            return base.Channel.CheckGVTimestampExistence(gvName, timestampId, paramId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CheckGVTimestampExistenceAsync(string gvName, int timestampId, int paramId, int tenantId, string token) {
            return base.Channel.CheckGVTimestampExistenceAsync(gvName, timestampId, paramId, tenantId, token);
        }
        
        /// <summary>
        /// gvNames is sent as one list; duplicates or an empty list are forwarded unchanged, and
        /// how they are treated is up to the service.
        /// </summary>
        public System.Collections.Generic.List<CVariable> GetGlobalVariablesByNames(System.Collections.Generic.List<string> gvNames, int tenantId, string token) {
            return base.Channel.GetGlobalVariablesByNames(gvNames, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> GetGlobalVariablesByNamesAsync(System.Collections.Generic.List<string> gvNames, int tenantId, string token) {
            return base.Channel.GetGlobalVariablesByNamesAsync(gvNames, tenantId, token);
        }
        
        /// <summary>
        /// Single lookup by int id; a null return from the channel is passed straight to the
        /// caller.
        /// </summary>
        public CVariable GetGlobalVariable(int id, int tenantId, string token) {
            return base.Channel.GetGlobalVariable(id, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<CVariable> GetGlobalVariableAsync(int id, int tenantId, string token) {
            return base.Channel.GetGlobalVariableAsync(id, tenantId, token);
        }
        
        /// <summary>
        /// Same as GetGlobalVariablesByNames plus assignedUserGroupsIDs; both lists are sent whole,
        /// names first, then groups.
        /// </summary>
        public System.Collections.Generic.List<CVariable> GetGlobalVariablesByNamesForUser(System.Collections.Generic.List<string> gvNames, System.Collections.Generic.List<int> assignedUserGroupsIDs, int tenantId, string token) {
            return base.Channel.GetGlobalVariablesByNamesForUser(gvNames, assignedUserGroupsIDs, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> GetGlobalVariablesByNamesForUserAsync(System.Collections.Generic.List<string> gvNames, System.Collections.Generic.List<int> assignedUserGroupsIDs, int tenantId, string token) {
            return base.Channel.GetGlobalVariablesByNamesForUserAsync(gvNames, assignedUserGroupsIDs, tenantId, token);
        }
        
        /// <summary>
        /// The ForUser variants take group ids rather than a user name, while
        /// HasRightsForGlobalVariable and HasRightsForGVFolder take a username and domain instead.
        /// </summary>
        public System.Collections.Generic.List<CFolder> getAllFoldersForUser(System.Collections.Generic.List<int> assignedUserGroupsIDs, int tenantId, string token) {
            return base.Channel.getAllFoldersForUser(assignedUserGroupsIDs, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CFolder>> getAllFoldersForUserAsync(System.Collections.Generic.List<int> assignedUserGroupsIDs, int tenantId, string token) {
            return base.Channel.getAllFoldersForUserAsync(assignedUserGroupsIDs, tenantId, token);
        }
        
        public System.Collections.Generic.List<CVariable> getAllVariablesForUser(System.Collections.Generic.List<int> assignedUserGroupsIDs, int tenantId, string token) {
            return base.Channel.getAllVariablesForUser(assignedUserGroupsIDs, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CVariable>> getAllVariablesForUserAsync(System.Collections.Generic.List<int> assignedUserGroupsIDs, int tenantId, string token) {
            return base.Channel.getAllVariablesForUserAsync(assignedUserGroupsIDs, tenantId, token);
        }
        
        /// <summary>
        /// Name-based existence check; the name is sent as given, so any trimming or case handling
        /// depends on the service.
        /// </summary>
        public bool CheckGVNameExists(string name, int tenantId, string token) {
            return base.Channel.CheckGVNameExists(name, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CheckGVNameExistsAsync(string name, int tenantId, string token) {
            return base.Channel.CheckGVNameExistsAsync(name, tenantId, token);
        }
        
        public bool CheckGVFolderExists(string name, int tenantId, string token) {
            return base.Channel.CheckGVFolderExists(name, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CheckGVFolderExistsAsync(string name, int tenantId, string token) {
            return base.Channel.CheckGVFolderExistsAsync(name, tenantId, token);
        }
        
        /// <summary>
        /// username and domain travel as separate strings ahead of gvId; the bool is the only
        /// result, and this class acts on neither value.
        /// </summary>
        public bool HasRightsForGlobalVariable(string username, string domain, int gvId, int tenantID, string token) {
            return base.Channel.HasRightsForGlobalVariable(username, domain, gvId, tenantID, token);
        }
        
        public System.Threading.Tasks.Task<bool> HasRightsForGlobalVariableAsync(string username, string domain, int gvId, int tenantID, string token) {
            return base.Channel.HasRightsForGlobalVariableAsync(username, domain, gvId, tenantID, token);
        }
        
        /// <summary>
        /// Same shape as HasRightsForGlobalVariable with a folder id in place of gvId, so the two
        /// calls can be swapped by mistake without a compile error.
        /// </summary>
        public bool HasRightsForGVFolder(string username, string domain, int folderId, int tenantID, string token) {
            return base.Channel.HasRightsForGVFolder(username, domain, folderId, tenantID, token);
        }
        
        public System.Threading.Tasks.Task<bool> HasRightsForGVFolderAsync(string username, string domain, int folderId, int tenantID, string token) {
            return base.Channel.HasRightsForGVFolderAsync(username, domain, folderId, tenantID, token);
        }
        
        /// <summary>
        /// Mixes three ints and two strings: wftimestampID, tenantId, clientID, then filename and
        /// token; tenantId sits second here rather than near the end, so an argument order copied
        /// from other calls in this class would be wrong.
        /// </summary>
        public WorkflowInformation GetWorkflowInfoWithDTSLoaded(int wftimestampID, int tenantId, int clientID, string filename, string token) {
            return base.Channel.GetWorkflowInfoWithDTSLoaded(wftimestampID, tenantId, clientID, filename, token);
        }
        
        public System.Threading.Tasks.Task<WorkflowInformation> GetWorkflowInfoWithDTSLoadedAsync(int wftimestampID, int tenantId, int clientID, string filename, string token) {
            return base.Channel.GetWorkflowInfoWithDTSLoadedAsync(wftimestampID, tenantId, clientID, filename, token);
        }
        
        /// <summary>
        /// Returns WorkflowParameter_DTO items rather than CVariable, for a workflow timestamp id.
        /// </summary>
        public System.Collections.Generic.List<WorkflowParameter_DTO> GetWorkflowParametersWithGlobalVar(int wftimestampID, int tenantId, string token) {
            return base.Channel.GetWorkflowParametersWithGlobalVar(wftimestampID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowParameter_DTO>> GetWorkflowParametersWithGlobalVarAsync(int wftimestampID, int tenantId, string token) {
            return base.Channel.GetWorkflowParametersWithGlobalVarAsync(wftimestampID, tenantId, token);
        }
        
        /// <summary>
        /// Attributes go out as a list with the owning variableId as a separate int; this class
        /// does not check the attributes' own fields against that id.
        /// </summary>
        public bool AddGVAttributes(System.Collections.Generic.List<VariableAttribute> attributes, int variableId, int tenantId, string token) {
            return base.Channel.AddGVAttributes(attributes, variableId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> AddGVAttributesAsync(System.Collections.Generic.List<VariableAttribute> attributes, int variableId, int tenantId, string token) {
            return base.Channel.AddGVAttributesAsync(attributes, variableId, tenantId, token);
        }
        
        /// <summary>
        /// Edits take the whole VariableAttribute, while DeleteGVAttribute below takes only its int
        /// id.
        /// </summary>
        public bool EditGVAttribute(VariableAttribute attribute, int tenantId, string token) {
            return base.Channel.EditGVAttribute(attribute, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditGVAttributeAsync(VariableAttribute attribute, int tenantId, string token) {
            return base.Channel.EditGVAttributeAsync(attribute, tenantId, token);
        }
        
        public bool DeleteGVAttribute(int attributeId, int tenantId, string token) {
            return base.Channel.DeleteGVAttribute(attributeId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteGVAttributeAsync(int attributeId, int tenantId, string token) {
            return base.Channel.DeleteGVAttributeAsync(attributeId, tenantId, token);
        }
        
        public System.Collections.Generic.List<VariableAttribute> GetGVAttributes(int variableId, int tenantId, string token) {
            return base.Channel.GetGVAttributes(variableId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<VariableAttribute>> GetGVAttributesAsync(int variableId, int tenantId, string token) {
            return base.Channel.GetGVAttributesAsync(variableId, tenantId, token);
        }
        
        /// <summary>
        /// GetGVFolder looks up by int id and GetGVFolderByName by string; each returns a single
        /// CFolder exactly as the channel yields it, null included.
        /// </summary>
        public CFolder GetGVFolder(int id, int tenantId, string token) {
            return base.Channel.GetGVFolder(id, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<CFolder> GetGVFolderAsync(int id, int tenantId, string token) {
            return base.Channel.GetGVFolderAsync(id, tenantId, token);
        }
        
        public CFolder GetGVFolderByName(string name, int tenantId, string token) {
            return base.Channel.GetGVFolderByName(name, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<CFolder> GetGVFolderByNameAsync(string name, int tenantId, string token) {
            return base.Channel.GetGVFolderByNameAsync(name, tenantId, token);
        }

        /// <summary>
        /// Fetches a single attribute by its own id, the counterpart of GetGVAttributes, which
        /// lists attributes for a variableId.
        /// </summary>
        public VariableAttribute GetGVAttribute(int id, int tenantId, string token)
        {
            return base.Channel.GetGVAttribute(id, tenantId, token);
        }

        public System.Threading.Tasks.Task<VariableAttribute> GetGVAttributeAsync(int id, int tenantId, string token)
        {
            return base.Channel.GetGVAttributeAsync(id, tenantId, token);
        }
        
        /// <summary>
        /// Unassignment and AssignGlobalVariableToTimestamp share the order gvID then timestampID
        /// and both return bool, whereas AddGVToWFTimestamp is void and takes timestampId first
        /// plus a paramId.
        /// </summary>
        public bool UnassignGlobalVariableFromTimestamp(int gvID, int timestampID, int tenantId, string token) {
            return base.Channel.UnassignGlobalVariableFromTimestamp(gvID, timestampID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UnassignGlobalVariableFromTimestampAsync(int gvID, int timestampID, int tenantId, string token) {
            return base.Channel.UnassignGlobalVariableFromTimestampAsync(gvID, timestampID, tenantId, token);
        }
        
        public bool AssignGlobalVariableToTimestamp(int gvID, int timestampID, int tenantId, string token) {
            return base.Channel.AssignGlobalVariableToTimestamp(gvID, timestampID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> AssignGlobalVariableToTimestampAsync(int gvID, int timestampID, int tenantId, string token) {
            return base.Channel.AssignGlobalVariableToTimestampAsync(gvID, timestampID, tenantId, token);
        }
        
        /// <summary>
        /// Returns strings, not WorkflowTimestamp objects, for a gvID; GetGVTimestampsByName is the
        /// name-keyed call that yields objects.
        /// </summary>
        public System.Collections.Generic.List<string> GetTimestampsForGlobalVariable(int gvID, int tenantId, string token) {
            return base.Channel.GetTimestampsForGlobalVariable(gvID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetTimestampsForGlobalVariableAsync(int gvID, int tenantId, string token) {
            return base.Channel.GetTimestampsForGlobalVariableAsync(gvID, tenantId, token);
        }
        
        /// <summary>
        /// Bool form of GVFolderForAnyTimestampsAssigned; it takes identical arguments but yields
        /// only whether something was found, not which items.
        /// </summary>
        public bool CheckGVFolderForAnyTimestampsAssigned(int gvFolderID, int tenantId, string token) {
            return base.Channel.CheckGVFolderForAnyTimestampsAssigned(gvFolderID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CheckGVFolderForAnyTimestampsAssignedAsync(int gvFolderID, int tenantId, string token) {
            return base.Channel.CheckGVFolderForAnyTimestampsAssignedAsync(gvFolderID, tenantId, token);
        }
        
        /// <summary>
        /// Void and sent without a token; the Rights list goes out as given, and nothing comes back
        /// to this method.
        /// </summary>
        public void CheckParentFolderForFolder(int directFolderId, System.Collections.Generic.List<int> Rights, int tenantId) {
            base.Channel.CheckParentFolderForFolder(directFolderId, Rights, tenantId);
        }
        
        public System.Threading.Tasks.Task CheckParentFolderForFolderAsync(int directFolderId, System.Collections.Generic.List<int> Rights, int tenantId) {
            return base.Channel.CheckParentFolderForFolderAsync(directFolderId, Rights, tenantId);
        }
        
        /// <summary>
        /// Void and token-free, keyed only by scriptId and tenantId, so an exception is the only
        /// outcome the caller can observe.
        /// </summary>
        public void findScriptParentsAndCheckRights(int scriptId, int tenantId) {
            base.Channel.findScriptParentsAndCheckRights(scriptId, tenantId);
        }
        
        public System.Threading.Tasks.Task findScriptParentsAndCheckRightsAsync(int scriptId, int tenantId) {
            return base.Channel.findScriptParentsAndCheckRightsAsync(scriptId, tenantId);
        }
        
        public System.Collections.Generic.List<CScriptFolder> getScriptFolders(int tenantId, string token) {
            return base.Channel.getScriptFolders(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CScriptFolder>> getScriptFoldersAsync(int tenantId, string token) {
            return base.Channel.getScriptFoldersAsync(tenantId, token);
        }
        
        /// <summary>
        /// Script listing selects its folder by int id and returns CScript items for it.
        /// </summary>
        public System.Collections.Generic.List<CScript> getScriptsForFolder(int folderID, int tenantId, string token) {
            return base.Channel.getScriptsForFolder(folderID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CScript>> getScriptsForFolderAsync(int folderID, int tenantId, string token) {
            return base.Channel.getScriptsForFolderAsync(folderID, tenantId, token);
        }
        
        /// <summary>
        /// Like AddFolder, returns an int that this class only hands back; EditScriptFolder below
        /// returns a bool instead.
        /// </summary>
        public int AddScriptFolder(CScriptFolder folder, int tenantId, string token) {
            return base.Channel.AddScriptFolder(folder, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> AddScriptFolderAsync(CScriptFolder folder, int tenantId, string token) {
            return base.Channel.AddScriptFolderAsync(folder, tenantId, token);
        }
        
        public bool EditScriptFolder(CScriptFolder folder, int tenantId, string token) {
            return base.Channel.EditScriptFolder(folder, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditScriptFolderAsync(CScriptFolder folder, int tenantId, string token) {
            return base.Channel.EditScriptFolderAsync(folder, tenantId, token);
        }
        
        /// <summary>
        /// Takes a single CScript with no folder id argument, so any folder placement must already
        /// be carried inside the script object.
        /// </summary>
        public int AddScript(CScript script, int tenantId, string token) {
            return base.Channel.AddScript(script, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> AddScriptAsync(CScript script, int tenantId, string token) {
            return base.Channel.AddScriptAsync(script, tenantId, token);
        }
        
        /// <summary>
        /// guid is a string, and pageIndex and pageSize are ints passed as given; there is no
        /// bounds check here, so a zero or negative page size reaches the service unchanged, and
        /// the service decides whether pageIndex starts at 0 or 1.
        /// </summary>
        public ReportingData GetReportingDataPaged(string guid, int pageIndex, int pageSize, int tenantId, string token) {
            return base.Channel.GetReportingDataPaged(guid, pageIndex, pageSize, tenantId, token);
        }
        
        /// <summary>
        /// Each call is a separate request carrying its own index and size; this class keeps no
        /// paging state between calls.
        /// </summary>
        public System.Threading.Tasks.Task<ReportingData> GetReportingDataPagedAsync(string guid, int pageIndex, int pageSize, int tenantId, string token) {
            return base.Channel.GetReportingDataPagedAsync(guid, pageIndex, pageSize, tenantId, token);
        }
    }
}
