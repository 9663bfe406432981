/*
 * Declares an asynchronous contract covering workflow categories and their children, display
 * names, versions and timestamps, parameters with their data sources, profiles and dependencies,
 * runtime groups and agents, client settings, votes, mail and file operations. Every member
 * returns a Task, so callers must await each result, and none has a synchronous form. Data passes
 * as DTOs from the DAL library, models and view models from the Infrastructure namespaces, and raw
 * ids, strings, byte arrays and tuples. Several members take an untyped object or positional
 * tuples, so type and arity checks for those happen only inside implementations. The interface
 * enforces no call order between its members.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Agent = RALVIDOR.Flowster.RestApi.Infrastructure.Classes.Agent;
using AgentSetting = RALVIDOR.Flowster.RestApi.Infrastructure.Classes.AgentSetting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    /// <summary>
    /// Every implementing class must supply all of these members, so adding one here forces a
    /// change in each implementation.
    /// </summary>
    public interface ITasksService
    {
        Task<Category> GetWorkflowCategoryByWfId(int wfId);
        /// <summary>
        /// isAdmin defaults to false and groupsByUser to null. The same list is named groupByUser
        /// in GetCategoriesForUser, so named arguments must use each method's own spelling.
        /// </summary>
        Task<List<WorkflowTimestampDto>> GetTimestampsForCateg(int idCategory, int userId, string identifier, string domain, bool isAdmin = false, List<string> groupsByUser = null);
        /// <summary>
        /// There are two overloads: one takes no input and one takes an explicit hash. Both return
        /// the client id as an int.
        /// </summary>
        Task<int> GetClientIDForHash();
        Task<int> GetClientIDForHash(string hash);
        /// <summary>
        /// A client setting can be read three ways: by explicit client id, by hash, or for the
        /// current tenant by hash. Only this first form names the client in its arguments.
        /// </summary>
        Task<string> GetClientSettingValue(int clientId, string settingName);
        Task<string> GetClientSettingValueByHash(string settingName);
        Task<string> GetCurrentTenantClientSettingValueByHash(string settingName);
        Task<List<WorkflowCategoryDto>> GetCacheForUser(int userId);
        Task<List<WorkflowCategoryDto>> GetCategoriesForUser(int userID, string username, string domain, bool isAdmin, List<string> groupByUser = null);
        Task<int> GetParentCatId(int idCategory);
        Task<List<WorkflowTimestampDto>> GetWorkflowsForSnippet(int id);
        /// <summary>
        /// ignoreTranslations defaults to false when callers omit it.
        /// </summary>
        Task<List<WorkflowCategoryDto>> GetWorkflows(bool ignoreTranslations = false);
        /// <summary>
        /// This takes a batch of timestamp ids plus the caller's identity and admin flag, so one
        /// call covers many timestamps. The answer is again a list of ints.
        /// </summary>
        Task<List<int>> HasRightsOnTimestamp(List<int> timestampIds, int categID, int userID, string username, string domain, bool IsAdmin);
        Task<WorkflowTimestampDto> GetWorkflowTimestamp(int idWfTimestamp);
        Task<List<WorkflowTimestampDto>> GetWorkflowTimestamps();
        Task<List<WorkflowTimestampDto>> GetWorkflowTimestampsSearcher(string displayName);
        Task<List<WorkflowTimestampDto>> GetActiveWorkflowTimestamps();
        Task<JavascriptVariableDto> GetJsVariableById(int outputVariable);
        /// <summary>
        /// values is typed as object, so any shape compiles here. The whole result comes back as
        /// one string.
        /// </summary>
        Task<string> RunJSVarScript(string outputScript, string assignedVarName, object values);
        Task<string> ExecuteSSHDTSCertificate(object datasource);
        Task<Dictionary<string, string>> SearchActiveDirectory(string filter, string objType, string ldap);
        Task<WorkflowInformationVM> GetWorkflowInfoWithDTSLoaded(int taskID, int clientId, string filename);
        Task<Dictionary<string, int>> GetWindowsRuntimeGroupsForUser(string samAccount, string fullUsername);
        Task<Dictionary<string, int>> GetLinuxRuntimeGroups();
        Task<List<RuntimeGroupDto>> GetRuntimeGroups();
        /// <summary>
        /// The AD preview members return System.Tuple items of two or three strings, read as Item1
        /// to Item3. PreviewADValues alone takes an ADValuesVM instead of loose strings, and it
        /// returns plain strings.
        /// </summary>
        Task<List<Tuple<string, string>>> PreviewADValuesWithDisplay(string ldp, string filter, string sAttrib, string displayProperty, string sentProperty);
        Task<List<Tuple<string, string, string>>> PreviewADValuesWithDisplayType(string ldp, string filter, string sAttrib, string displayProperty, string sentProperty);
        Task<List<string>> PreviewADValues(ADValuesVM adDetails);
        Task<List<Tuple<string, string, string>>> PreviewADValuesBrowser(string ldp, string filter, string sAttrib, string displayProperty, string sentProperty);
        /// <summary>
        /// Each Execute member here takes its data source as object, so the compiler never matches
        /// a data-source DTO to its executor. Handing an SQL data source to ExecuteSSHDTS still
        /// compiles, and only the implementation can reject it.
        /// </summary>
        Task<List<string>> ExecuteSQLDTS(object datasource);
        /// <summary>
        /// Columns and separator travel alongside the data source, yet the result is still a flat
        /// List&lt;string&gt;.
        /// </summary>
        Task<List<string>> ExecutePSDTSGrid(object datasource, List<string> Columns, string separator);
        Task<List<string>> ExecuteSSHDTS(object datasource);
        Task<List<string>> ExecutePSDTS(object datasource);
        Task<List<string>> ExecuteWMIDTS(object datasource);
        Task<List<string>> ExecuteWMIDTSMultipleFields(object datasource);
        Task<List<string>> ExecuteGridWMIDataSource(object datasource, string[] columns);
        Task<List<string>> ExecuteADDTS(object datasource);
        Task<List<string>> ExecutePythonWidget(object datasource);
        /// <summary>
        /// GetVMList and GetHVVMList share one parameter list. GetXENVMList inserts an int port
        /// between sPass and sFolderID, so a positional call copied from the other two shifts every
        /// later argument by one.
        /// </summary>
        Task<List<VMItemDto>> GetVMList(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates);
        Task<List<VMItemDto>> GetHVVMList(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates);
        Task<List<VMItemDto>> GetXENVMList(string url, string sUser, string sPass, int port, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates);
        /// <summary>
        /// The result is a list of Tuple&lt;string,string&gt; items, read through Item1 and Item2
        /// because System.Tuple elements have no names.
        /// </summary>
        Task<List<Tuple<string, string>>> ExecuteADDTSDisplay(object datasource, string displayValue, string sentValue);
        Task<List<string>> GetDatacenters(string url, string sUser, string sPass);
        Task<string> GetUserSystemInfo(string userIP, string domain, int type);
        Task<List<int>> GetCatChildrenIdFirstLevel(int catID);
        Task<List<int>> GetCatChildrenId(int catID);
        Task<Dictionary<string, int>> GetAgentsForGroup(int groupid);
        Task<List<string>> GetRoomsFromAD(int maxResults, string keywords, string domain);
        Task<bool> LogVirtualParameters(string value, List<ParameterLogVM> virtualParams);
        Task<List<JSTreeVM>> GetVMwareItemsTree(string url, string user, string pass, string datacenter, string childrenPath);
        /// <summary>
        /// The three connection tests share VirtualMachineDetailsVM, so one view model feeds all
        /// three back ends.
        /// </summary>
        Task<bool> TestVMConnection(VirtualMachineDetailsVM vmDetails);
        Task<bool> TestVMHVConnection(VirtualMachineDetailsVM vmDetails);
        Task<bool> TestVMXenConnection(VirtualMachineDetailsVM vmDetails);
        Task<List<WfSnippetDto>> GetWorkflowSnippets();
        /// <summary>
        /// isInitial defaults to false.
        /// </summary>
        Task<bool> LogActionParameters(int workflowID, string value, List<ParameterLogVM> paramActionLog, bool isInitial = false);
        Task<int> LogActionParams(WorkflowStartParametersDto workflowStart);
        Task<Dictionary<int, string>> RunWorkflowWithLanguage(WorkflowStartParametersDto workflowStart, string language);
        Task<Dictionary<string, string>> GetVMAttributes(string vmURL, string vmUser, string vmPass, string sVMID, List<string> attrList);
        Task<string> GetSetting(SettingEnum superAdmin);
        Task<bool> UploadFile(byte[] fileData, string path);
        Task<string> EvaluateExpression(string exprValue);
        Task<int> GetPendingNotifications(int userId, bool isUserSuperAdmin, bool IsRepetitive);
        Task<byte[]> GetRunParametersBinary(string wfGuid);
        /// <summary>
        /// skipSource and skipScreenshot both default to false when omitted.
        /// </summary>
        Task<List<WorkflowTimestampDto>> GetAllTimestampsForCateg(int idCategory, int userId, string identifier, string domain, bool skipSource = false, bool skipScreenshot = false);
        Task<List<CVariableDto>> GetVariablesForFolder(string folderName);
        Task<List<SystemInstancesTable>> GetDurableInstances(string wfGuid);
        Task<List<SystemInstancesTable>> GetAllDurableInstances(string wfGuid);
        Task<bool> ResumeWorkflowInstance(string wfGuid, int wfId, int idGroupChild);
        Task<List<KeyValuePair<int, string>>> GetRuntimeGroupsPair();
        /// <summary>
        /// includeGroupUsers defaults to false.
        /// </summary>
        Task<List<Client>> GetClientsData(bool includeGroupUsers = false);
        Task<int> InsertNewClient(ClientInfoVM clientInfo);
        /// <summary>
        /// Clients are deleted by name here. Agents, in DeleteAgent, are deleted by agentId
        /// together with clientId.
        /// </summary>
        Task<bool> DeleteClient(string clientName);
        Task<bool> InsertNewSetting(SettingInfoVM settingInfo);
        Task<bool> DeleteSetting(int clientId, string settingName);
        Task<bool> UpdateClient(ClientInfoVM clientInfo);
        Task<bool> UpdateSetting(UpdateSettingVM settingInfo);
        Task<bool> InsertAgentSetting(AgentSetting setting);
        Task<bool> DeleteAgentSetting(AgentSetting setting);
        Task<int> GetAgentIdForName(string name);
        Task<bool> UpdateAgent(Agent agent);
        Task<bool> UpdateAgentSetting(AgentSettingInfoVM agentSetting);
        Task<int> InsertAgent(AgentInfoVM agentInfo);
        Task<bool> DeleteAgent(int agentId, int clientId);
        Task<bool> SaveClientConfiguration(ClientConfigurationVM configuration);
        Task<bool> UpdateClientRights(int clientId, List<GroupUserBaseDto> users, List<GroupUserBaseDto> groups);
        Task<List<WorkflowDisplayNameDto>> GetDisplayNamesForCategory(int categoryId);
        Task<List<WorkflowVersionDto>> GetVersionsForDisplayName(int id);
        /// <summary>
        /// The first three flags are positional booleans with no defaults; only skipIcon defaults
        /// to false. Named arguments keep hasSource, hasScreenshot and skipForeignKeys from being
        /// silently swapped.
        /// </summary>
        Task<List<WorkflowTimestampDto>> GetWorkflowTimestampsByVersionId(int versionId, bool hasSource,
            bool hasScreenshot, bool skipForeignKeys, bool skipIcon = false);
        Task<bool> ChangeDefaultWorkflowTimestamp(int timestampId, bool isActive);
        /// <summary>
        /// Every vote member is keyed by timestampId. InsertActiveVote and UserHasVote also take
        /// the voter as the sammacount string, and the vote's DateTime is supplied by the caller.
        /// </summary>
        Task<bool> InsertActiveVote(int timestampId, string sammacount, DateTime date);
        Task<bool> ClearActiveVotes(int timestampId);
        Task<int> GetActiveVotesCount(int timestampId);
        Task<bool> UserHasVote(int timestampId, string sammacount);
        Task<List<WfTimestampActiveVotes>> GetVotersForTimestamp(int timestampId);
        Task<bool> SetSetting(Tuple<SettingEnum, string> data);
        /// <summary>
        /// The payload is three positional strings with no names, so argument order is the only
        /// contract.
        /// </summary>
        Task<string> SendMail(Tuple<string, string, string> data);
        /// <summary>
        /// System.Tuple holds at most seven direct items, so the eighth type argument nests a
        /// Tuple&lt;string,string&gt;. That gives 7 + 2 = 9 strings: Item1 to Item7, then
        /// Rest.Item1 and Rest.Item2.
        /// </summary>
        Task<string> SendMailSMTP(Tuple<string, string, string, string, string, string, string, Tuple<string, string>> data);
        /// <summary>
        /// The layout matches SendMailSMTP, but Rest holds a single string, so the payload is 7 + 1
        /// = 8 strings.
        /// </summary>
        Task<string> SendMailMAPI(Tuple<string, string, string, string, string, string, string, Tuple<string>> data);
        Task<int> CreateWorkflowCategory(WorkflowCategoryDto category);
        /// <summary>
        /// parentId is -1 when callers omit it; GetCategoryById uses the same default.
        /// </summary>
        Task<int> CategoryExists(string categoryName, int parentId = -1);
        /// <summary>
        /// categoryId is nullable, so a name can be checked without supplying any category id.
        /// </summary>
        Task<bool> CheckCategoryNameExists(string categoryName, int? categoryId, int languageId);
        Task<bool> EditWorkflowTimestamp(WorkflowTimestampDto wfTimestamp);
        Task<WorkflowCategoryDto> GetCategoryById(int id, int parentId = -1);
        Task<bool> DeleteWorkflowCategory(int id);
        Task<bool> ConnectToInbox();
        Task<bool> ConnectToInboxImap4();
        Task<string> GetPendingWorkflowGuid(int pendingWfId);
        Task<List<WorkflowParameterDto>> GetWorkflowParameters(string source);
        Task<int> CreateWorkflowTimestamp(WorkflowCheckinVM wfDetails);
        Task<int> MoveCategory(int orderIndex, int categoryId, bool moveUp, int parentId);
        Task<int> MoveUpDownGenericObject(GenericMoveUpDownObject moveObject);
        Task<bool> EditWorkflowCategory(WorkflowCategoryDto wfCategory);
        Task<List<RuntimeBindingDto>> GetRuntimes();
        Task<bool> AddRuntime(RuntimeBindingDto runtime);
        Task<bool> EditRuntimeGroup(RuntimeGroupDto group);
        Task<bool> CheckRuntimeGroupNameExists(RuntimeGroupDto group);
        Task<bool> EditRuntime(RuntimeBindingDto runtime);
        Task<bool> AddRuntimeGroup(RuntimeGroupDto group);
        Task<bool> RemoveRuntime(int runtimeId);
        Task<bool> RemoveRuntimeGroup(int groupId);
        Task<bool> CreateFileEntry(string path);
        Task<bool> AssignParameterGroup(int parameterId, int parameterGroupId);
        Task<bool> UnassignParameterGroup(int parameterID);
        Task<bool> EditParameterGroup(WorkflowParameterGroupDto group);
        Task<bool> CreateParameterGroup(WorkflowParameterGroupDto group);
        Task<bool> RemoveParameterGroup(int groupId);
        Task<bool> SaveWorkflowParameterValues(WorkflowParameterEditVM wfParameter);
        Task<KeyValuePair<string, string>> GetSelectedParameterDataSourceName(int id);
        Task<WfParameterSQLDataSourceDto> GetSQLDataSource(int paramId);
        Task<WfParameterVMPickerDataSourceDto> GetVMDataSource(int paramId);
        Task<WfParameterPowershellDto> GetPSDataSource(int paramId);
        Task<WfParameterSSHDto> GetSSHDataSource(int paramId);
        Task<WfParameterJavaScriptDataSourceDto> GetJavaScriptDataSource(int paramId);
        Task<WfParameterPythonDataSourceDto> GetPythonDataSource(int paramId);
        Task<WfParameterWMIDataSourceDto> GetWMIDataSource(int paramId);
        /// <summary>
        /// loadSource defaults to false.
        /// </summary>
        Task<WorkflowParameterDto> GetParameterValues(int parameterId, bool loadSource = false);
        Task<WfParameterADDatasourceDto> GetADDataSource(int paramId);
        Task<List<WfParameterADDatasourceDto>> GetADDataSources(int paramId);
        Task<WfParameterVMwareHostPickerDataSourceDto> GetVmwareHostPickerDataSource(int paramId);
        Task<List<ApprovalDetailsVM>> GetApprovalDetailsWorkflows(int actionTimestampId);
        Task<bool> SetApprovalWorkflow(ApprovalMappingDto approvalMappingDto);
        Task<bool> ResetApprovalWorkflow(int actionTimestampId);
        Task<bool> EditDisplayName(WorkflowDisplayNameDto model);
        Task<bool> EditVersionName(EditVersion version);
        Task<bool> DeleteDisplayName(int id);
        Task<bool> DeleteVersionName(int id);
        Task<bool> DeleteWorkflowTimestamp(int id, string username);
        /// <summary>
        /// This returns a value tuple, so callers can deconstruct it into the processed parameter
        /// and a Dictionary&lt;string, object&gt;. loadValues is a nullable bool with three states:
        /// null (the default), true and false.
        /// </summary>
        Task<(WorkflowParameterDto, Dictionary<string, object>)> ProcessParameterByControlType(WorkflowParameterDto parameter, bool? loadValues = null);
        Task<int> AddVirtualParameter(WorkflowVirtualParameterVM virtualParameter);
        Task<bool> EditVirtualParameter(WorkflowVirtualParameterVM virtualParameter);
        Task<bool> DeleteVirtualParameters(List<int> parameterIds);
        /// <summary>
        /// These return raw byte arrays looked up by int id; any format handling is left to
        /// callers.
        /// </summary>
        Task<byte[]> GetWorkflowCategoryImage(int id);
        Task<byte[]> GetWorkflowIcon(int id);
        /// <summary>
        /// loadSource defaults to false here too.
        /// </summary>
        Task<List<WorkflowProfileDto>> GetProfilesForWorkflow(string workflowName, string workflowVersion,
            bool loadSource = false);
        Task<List<WorkflowProfileDto>> GetAllProfiles();
        Task<bool> DeleteProfileById(int profileId);
        Task<bool> UpdateProfile(WorkflowProfileDto profile);
        Task<bool> SaveWorkflowProfileDto(WorkflowProfileDto profile);
        /// <summary>
        /// cleanProfile defaults to false.
        /// </summary>
        Task<WorkflowProfileDto> GetProfileById(int profileId, bool cleanProfile = false);
        Task<byte[]> GetWorkflowTimestampScreenshot(int timestampId);
        /// <summary>
        /// Each KeyValuePair carries two ints, so a whole reorder travels in a single call.
        /// </summary>
        Task<bool> UpdateParametersOrderIndex(List<KeyValuePair<int, int>> parameters);
        Task<bool> SaveParameterInfo(ParameterSmallInfoVM paramInfo);
        Task<bool> SaveEvaluateVisibilityExpression(VisibilityExpressionVM visibility);
        Task<VisibilityExpressionVM> GetEvaluateExpression(int paramId);
        Task<PreselectionVM> GetPreselection(int paramId);
        Task<bool> SavePreselection(PreselectionVM preselection);
        Task<List<WfChangesHistoryLog>> GetWfHistory(int idDisp);
        Task<bool> CreateCacheForUsers();
        Task<bool> UpdateGroupChildNames();
        Task<bool> ChangeViewAllUsers(int timestampId, bool isViewAllUsers);
        Task<bool> ChangeDefaultViewAllUsers(int timestampId, bool defaultViewAllUsers);
        /// <summary>
        /// Among the per-timestamp flag setters here, only this one also takes a displayId.
        /// </summary>
        Task<bool> ChangeAutostartWorkflow(int displayId, int timestampId, bool isAutostart);
        Task<bool> ToggleExclusiveMode(int timestampId, bool isExclusive);
        Task<bool> ToggleIsPersistable(int timestampId, bool isPersistable);
        Task<bool> ToggleIsScheduledDisabled(int timestampId, bool isScheduled, int type);
        /// <summary>
        /// Unlike the other toggles, this one also takes a source string before the target state.
        /// </summary>
        Task<bool> ToggleIsTestMode(int timestampId, string source, bool isTestMode);
        Task<bool> ChangeTrackingData(WorkflowTrackingDataVM model);
        Task<bool> ChangeParameterVisibility(WorkflowParameterVisibilityVM model);
        Task<bool> GetTestMode(int timestampId);
        Task<bool> IsUserMasterTenant(string samAccount, string domain);
        Task<string> GetCleanedSource(string source);
        Task<List<WfSnippetDto>> GetSnippetsForWorkflow(int timestampId);
        Task<WorkflowDisplayNameDto> GetWorkflowDisplayName(int id);
        Task<bool> HasBrokenLinksToSnippets(int timestampId);
        /// <summary>
        /// Results are unnamed four-string value tuples, read as Item1 to Item4. GetLinkedSnippets
        /// returns the same shape.
        /// </summary>
        Task<List<(string, string, string, string)>> GetMissingWorkflowSnippets(int timestampId);
        Task<bool> SaveWorkflowParameterDependencies(ParameterDependencyVM dependency);
        Task<bool> ApplyProfile(WorkflowProfileDto profile);
        Task<Dictionary<string, object>> DeserializeOldParameters(DeserializeOldTypeVM oldTypeVM);
        Task<bool> SetDependencyTriggerBehaviour(int id, bool triggerOnEmpty);

        Task<WorkflowProfileDto> GetLastProfileForWorkflow(string workflowName, string workflowVersion);
        /// <summary>
        /// Only group ids are passed, so their order within the list is the only ordering input.
        /// </summary>
        Task<bool> UpdateParameterGroupsOrderIndex(List<int> groupIds);
        Task<byte[]> GetParameterGroupIconById(int id);
        Task<int> CreateWorkflowVersion(WorkflowVersionDto workflowVersion);
        /// <summary>
        /// Creation takes the DTO plus the acting username and returns an int.
        /// </summary>
        Task<int> CreateWorkflowDisplayName(WorkflowDisplayNameDto workflowVersion, string username);
        Task<int> CheckWfCheckout(int timestampId);

        Task<bool> CheckWfScheduled(int timestampId);
        Task<bool> CheckForScheduledLocked(CheckForScheduledLockedVM model);
        Task<List<PersistanceLogDto>> GetPersistanceLogsAsync(string wfGuid);
        /// <summary>
        /// onlySchedule defaults to false.
        /// </summary>
        Task<int> CheckCategoryDeleted(int id, bool onlySchedule = false);
        Task<bool> ToggleIsFalbackAsync(int timestampId, bool isFallback);
        Task<bool> ToggleDefaultFalbackAsync(int timestampId, bool defaultFallback);
        Task<bool> ToggleIsCommentVisible(int timestampId, bool isCommentVisible);
        Task<bool> ToggleViewSummary(int timestampId, bool value);
        Task<HideSessionOptionVM> GetSessionConfiguration(int clientId);
        Task<bool> SetSessionConfiguration(HideSessionOptionVM model, int clientId);
        Task<bool> GetUserSessionConfiguration(UserVM user, int clientId);
        Task<List<WorkflowState>> GetActivityStates(string guid);
        Task<string> ExecuteParameterDefaultValueScript(ParameterDefaultValueScriptVM scriptData);
        /// <summary>
        /// Both script runners take an untyped object and return a KeyValuePair&lt;int, string&gt;.
        /// </summary>
        Task<KeyValuePair<int, string>> ExecuteJavaScript(object javaScriptDto);
        Task<KeyValuePair<int, string>> ExecutePythonScript(object pythonScriptDto);
        Task<object> GetPreselectedValues(WorkflowParameterDto param);
        /// <summary>
        /// attributeId is -1 when omitted. UpdateGVNameInWorkflowSource takes the same names and id
        /// but has no attribute parameter.
        /// </summary>
        Task<bool> UpdateGlobalVariableNameForParameters(string oldName, string newName, int globalVariableId, int attributeId = -1);
        Task<bool> UpdateGVNameInWorkflowSource(string oldName, string newName, int globalVariableId);
        Task<bool> CreateTimestampsProfiles(List<WorkflowTimestampInfoVM> timestampsInfo, string profileName, string profileNotes);
        Task<bool> GetDependencyTriggerOnEmpty(int id);
        Task<bool> CheckActiveChange(int id);
        /// <summary>
        /// The result is a non-generic IList, so items come back as object and callers must cast
        /// them.
        /// </summary>
        Task<IList> GetObjectTranslations(TranslationObject model);
        /// <summary>
        /// guiWidth is 80 when callers omit it. GetParametersCustomGUI reads the matching data back
        /// as a single string.
        /// </summary>
        Task<bool> SaveParametersCustomGUI(int timestampId, string data, int guiWidth = 80);
        Task<string> GetParametersCustomGUI(int timestampId);
        Task<bool> DeleteFile(string fullPath);
        Task<bool> CheckFilePathExistence(string path);
        Task<bool> CheckDirectoryPathExistence(string path);
        Task<bool> SetCheckoutGuid(string guid, int userId);
        Task<List<string>> GetLinkedSnippetsReport(int userID, string username, string domain, bool isAdmin);
        Task<List<(string, string, string, string)>> GetLinkedSnippets(int timestampId);
        Task<List<WorkflowCategoryDto>> GetAdminCategories(int userId, bool includeSnippetCategories = true);
        Task<int> CreateInfoElement(WorkflowInfoElementDto workflowInfoElementDto);
        Task<bool> EditInfoElement(WorkflowInfoElementDto workflowInfoElementDto);
        Task<bool> DeleteInfoElement(int id);
        Task<List<WorkflowInfoElementDto>> GetInfoElementsForCategory(int id);
        /// <summary>
        /// This overload adds the user identity, domain and an isAdmin flag that defaults to false.
        /// The overload above takes only the category id.
        /// </summary>
        Task<List<WorkflowInfoElementDto>> GetInfoElementsForCategory(int id, int userId,
            string identifier, string domain, bool isAdmin = false);
        Task<WorkflowInfoElementDto> GetInfoElement(int id);
        Task<List<WorkflowTimestampDto>> GetAllTimestampsOfDisplayName(WorkflowStartLinkRequestDto model);
        Task<bool> MoveInfoElement(int id, int categoryId);
        Task<bool> DeletePendingWorkflow(int pendingWfId);
        Task<WorkflowStartLinkResponseDto> GetActiveTimestampByDisplayName(WorkflowStartLinkRequestDto model);
        Task<string> GetCategoryNameById(int id);
        /// <summary>
        /// AddCheckoutFlag needs timestampId, userId and machineName and returns an int.
        /// RemoveCheckoutFlag takes only a checkoutID int.
        /// </summary>
        Task<int> AddCheckoutFlag(int timestampId, int userId, string machineName);
        Task<bool> RemoveCheckoutFlag(int checkoutID);
        Task<bool> IsWorkflowTimestampActive(int timestampId);
        Task<bool> ChangeActiveWorkflowTimestamp(WorkflowActiveToggleVM workflow);
        /// <summary>
        /// Only a timestamp id is passed here. ToggleIsTestMode, by contrast, also takes a source
        /// string and an explicit target state.
        /// </summary>
        Task<bool> ToggleTestModes(int timestampId);
    }
}
