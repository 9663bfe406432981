using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService.Interfaces
{
    /// <summary>
    /// Every member returns a Task, so every call has to be awaited, and an implementation or test
    /// double must never return a null Task. Awaiting null throws a NullReferenceException in the
    /// caller.
    /// </summary>
    public partial interface IWFManagementService
    {
        Task<bool> AssignGVsToTimestamp(int idWorkfowTimestamp);

        /// <summary>
        /// idTimestamp is nullable, so an entry can be logged without a timestamp id. The DateTime
        /// is supplied by the caller, not taken from the clock here.
        /// </summary>
        Task<bool> AddWFHistoryLog(int idDipsName, int? idTimestamp, DateTime timestamp, string identifier, string Operation);

        Task<List<WfChangesHistoryLog>> GetWfHistory(int idDisp);

        /// <summary>
        /// Both ids default to -1. A call that omits them is identical to one passing -1, so -1
        /// cannot serve as a real id for either argument.
        /// </summary>
        Task<List<WorkflowCategoryDto>> GetWorkflowsTree(int parentId = -1, int id = -1, bool ignoreTranslations = false);
        Task<int> CheckinWorkflow(WorkflowTimestampDto newWorklow, string username, bool isClonedWf);

        /// <summary>
        /// categoryId defaults to -1. CheckinWorkflow takes no category at all.
        /// </summary>
        Task<int> CreateNewWorkflow(WorkflowTimestampDto newWorklow, string username, bool isClonedWf, int categoryId = -1);

        /// <summary>
        /// timestampId is optional and defaults to null when omitted.
        /// </summary>
        Task<bool> RepairPersistableWorkflows(int? timestampId = null);

        /// <summary>
        /// loadSource defaults to true. A caller wanting the timestamp without its source must pass
        /// false.
        /// </summary>
        Task<WorkflowTimestampDto> GetWorkflowTimestamp(int timestampId, bool loadSource = true);

        Task<bool> UpdateWorkflowTimestamp(WorkflowTimestampDto newWF, string username);

        Task<List<WorkflowTimestampDto>> GetWorkflowTimestampsByDisplayNameId(int displayNameId, bool isDefault);

        Task<WorkflowStartLinkResponseDto> GetActiveTimestampByDisplayName(WorkflowStartLinkRequestDto model);

        Task<List<WorkflowTimestampDto>> GetAllTimestampsOfDisplayName(WorkflowStartLinkRequestDto model);

        /// <summary>
        /// Overloaded with a string version below. A literal null argument binds to the string
        /// overload, because null does not convert to bool.
        /// </summary>
        Task<List<WorkflowTimestampDto>> GetWorkflowTimestamps(bool onlyApproval);
        Task<List<WorkflowTimestampDto>> GetWorkflowTimestamps(string displayName);

        /// <summary>
        /// categoryIds is optional and defaults to null. The other four arguments are required.
        /// </summary>
        Task<List<WorkflowTimestampDto>> GetWorkflowTimestamps(string categoryName, string displayName, bool onlyApproval, bool loadSource, List<int> categoryIds = null);

        Task<List<ApprovalDetailsVM>> GetApprovalDetailsWorkflows(int actionTimestampId);

        Task<bool> SetApprovalWorkflow(ApprovalMappingDto approvalMappingDto);
        Task<bool> ResetApprovalWorkflow(int actionTimestampId);

        Task<List<WorkflowCategoryDto>> GetCacheForUser(int userId);

        /// <summary>
        /// Both the argument and the result are nullable int.
        /// </summary>
        Task<int?> GetParentCategoryId(int? catId);

        Task<byte[]> GetWorkflowOutputs(string wfGuid);

        Task<List<WorkflowTimestampDto>> GetWorkflowsForSnippet(int snippetID);

        Task<string> GetWorkflowStatus(string wfGuid);
        Task<int> GetWorkflowDisplayNameCount();
        Task<List<int>> GetCatChildrenIdsFirstLevel(int catID);
        Task<List<int>> GetCatChildrenIds(int catID);
        Task<WorkflowTimestampDto> CreateWorkflowTimestampDto(WfTimestamp wfTimestamp, bool loadSource);
        Task<List<WorkflowStartParametersDto>> GetTimestampsRunning(int idGroupChild);

        Task<WorkflowStartParametersDto> GetRunningWfStartParameters(string wfGuid);
        Task<bool> ChangeDefaultWorkflowTimestampDto(WorkflowTimestampDto timestamp, bool isDefault);
        Task<bool> RepairBrokenLinksToSnippets(List<int> timestamps);
        /// <summary>
        /// Each flag is a nullable bool, so either can be passed as null independently of the
        /// other.
        /// </summary>
        Task<bool> UpdateWorkflowLogNotifiedByEmail(int approvalId, bool? notifiedByMail, bool? notifiedByMailForExpired);
        Task<List<WfSnippetDto>> GetMatchingWorkflowSnippets(List<string> matchingNames);

        Task<bool> LoadProfileForWorkflow(int timestampId);
#if LEFT_OUT // its implementation (WFManagementService.37.cs) builds on names that exist nowhere
        Task<bool> LoadProfileForWorkflowById(int profileId, int timestampId);
#endif

        Task<List<Workflow>> GetWaitingForMoreInputParameters(string username, int groupChildID);
        Task<Workflow> GetWaitingForMoreInputParameter(string username, int groupChildID, string guid);

        Task<List<Workflow>> GetWaitingForMoreInputParametersForAll();
        Task<WorkflowInformation> GetWorkflowInfoWithDTSLoaded(int timestampId, int clientId, string filename);

        /// <summary>
        /// The list overload returns a list of ints, and the single-id overload below returns a
        /// bool. The overloads differ in both arguments and result shape.
        /// </summary>
        Task<List<int>> HasRightsOnTimestamp(List<int> timestampIds, int categID, int userID, string username, string domain, bool isAdmin);

        Task<bool> HasRightsOnTimestamp(int timestampIds, string username, string domain);

        Task<int> GetTimestampIdForWfGuid(string wfGuid);

        /// <summary>
        /// forAll defaults to false.
        /// </summary>
        Task<bool> ClearPersistFlag(string wfGuid, bool forAll = false, string username = "");

        Task<bool> ChangeNotifiedByMailStatus(int approvalId, bool status);

        /// <summary>
        /// Item1 is an int and Item2 is typed as object, so callers must cast Item2 before use.
        /// isFromWebhook is false unless passed.
        /// </summary>
        Task<Tuple<int, object>> StartTaskAsync(WorkflowDataVM startWorkflow, string userName, string userDomain, bool _IsFromPortal, bool isFromWebhook = false);

        /// <summary>
        /// Returns an int paired with a string, in the same shape as StopRunning.
        /// </summary>
        Task<Tuple<int, string>> StopScheduled(int id);
        Task<Tuple<int, string>> StopRunning(string guid);

        /// <summary>
        /// Like StartTaskAsync, the result's Item2 is an object that callers must cast.
        /// </summary>
        Task<Tuple<int, object>> GetParameters(WorkflowDataVM workflowData, string userName, string userDomain, bool isFromPortal);
        Task<bool> ExclusiveModeCheck(WorkflowTimestampDto wfTimestamp, WorkflowStartParametersDto wfStartParams);
        Task<PaginatedResponseVM> GetTrackingDataPaginatedByIdAsync(int id, TrackingDataPaginatedVM trackingData);
        /// <summary>
        /// language defaults to null and skipApprovalCheck to false. Callers must opt in to
        /// skipping.
        /// </summary>
        Task<Dictionary<int, string>> RunWorkflowAsync(WorkflowStartParametersDto parameters, string language = null, bool skipApprovalCheck = false);

        Task<int> LogActionParams(WorkflowStartParametersDto wfStart);

        Task<bool> StopRunningAsync(string guid);

        Task<bool> DeletePendingAsync(int id);

        Task<List<GroupChildDto>> GetUsersApproval(int approvalDetailsId);

        /// <summary>
        /// wfGuid defaults to null when omitted. value is typed as object.
        /// </summary>
        Task<bool> VoteUserForApprovalFromActivity(int idGroupChild, int idDetails, VoteTypeEnum vote, string comment, object value, string wfGuid = null);

        Task<bool> VoteApprovalWithValuesForIdleWorkflow(int idGroupChild, int idDetails, VoteTypeEnum vote, string comment, object value);

        Task<Workflow> GetTimestampsApprovalWithValuesByGuid(string guid);

        Task<bool> InsertVote(UserVoteDetailsVM userVoteDetails);

        /// <summary>
        /// A dictionary keyed by bool holds at most two entries. Indexing a key that was never
        /// added throws KeyNotFoundException, so callers should use TryGetValue.
        /// </summary>
        Task<Dictionary<bool, List<ApprovalActivity>>> GetTimestampsApprovalFromActivity(int idGroupChild);

        Task<ApprovalActivity> GetTimestampsApprovalFromActivityByGuid(string wfGuid);

        /// <summary>
        /// The bool key allows at most two entries here, and either may be absent. Use TryGetValue
        /// rather than the indexer.
        /// </summary>
        Task<Dictionary<bool, List<Tuple<ActivityApprovalDetailDto, Workflow>>>> GetTimestampsApprovalWithValues(int idGroupChild, string wfGuid = null);

        Task<bool> CanVoteForApprovalActivity(int idGroupChild, int idApprovalDetails);
        /// <summary>
        /// There is no result value. Completion only signals the end, and a failure surfaces as an
        /// exception when the Task is awaited.
        /// </summary>
        Task SendApprovalActivityMails(Dictionary<string, object> paramsDeserialized, ActivityApprovalDetailDto approvalDetail, int wfId, string comments, int tenantId);
        Task<bool> RunAutoStartWorkflows();

        /// <summary>
        /// Unlike the other two skip flags, skipVisibilityExpressionCheck defaults to true. A
        /// caller that wants the other value must pass false explicitly.
        /// </summary>
        Task<ReportingDataDto> GetReportingData(string wfGuid, bool isApproval = false, int idWfTimestamp = -1, bool skipTracking = false, bool skipHiddenCheck = false, bool skipVisibilityExpressionCheck = true);
        Task<ReportingDataDto> GetReportingDataPaged(string guid, int pageIndex, int pageSize);

        Task<string> GetTrackingDataById(int trackingId);

        Task<List<GroupChildDto>> GetUsersApprovalFromActivity(ActivityApprovalDetailDto activityApprovalDetail);

        /// <summary>
        /// The named tuple lets callers read userList and useEscalation by name instead of Item1 and Item2.
        /// </summary>
        Task<(List<string> userList, bool useEscalation)> GetUsersForApprovalWithValues(ActivityApprovalDetailDto activityApprovalDetail);

        Task<List<SystemInstancesTable>> GetDurableInstances(string wfGuid);
        Task<List<SystemInstancesTable>> GetAllDurableInstances(string wfGuid);
        Task<bool> IsWorkflowFromDesignerWaitingForResume(string wfGuid);
        Task<bool> ResumeWorkflowInstance(ResumeWorkflowVM workflowInstance);

        Task<List<CScriptVersionDto>> GetAllScriptsForTimestamp(int timestampId);
        Task<bool> DeleteWorkflowCategory(int wfCategoryId, string username);
        Task<bool> DeleteWorkflowDisplayName(int id_workflowDisplayName, string username);
        Task<bool> DeleteWorkflowVersion(int id_workflowVersion, string username);
        /// <summary>
        /// tenantId defaults to 0 when omitted.
        /// </summary>
        Task<int> CreateWorkflowCategory(WorkflowCategoryDto newCategory, int tenantId = 0);
        Task<int> SubmitPendingWorkflow(WorkflowStartParametersDto wfStart);

        Task<bool> DeletePendingWorkflow(int id);

        Task<string> GetPendingWorkflowGuid(int pendingWorkflowId);

        Task<List<WorkflowDisplayNameDto>> GetDisplayNamesForCategName(string categoryName, int parentId = -1);

        Task<List<WorkflowDisplayNameDto>> GetDisplayNamesForCategory(int id);

        Task<int> AddCheckout(int IdTimestamp, int idGroupChild, string machine);

        /// <summary>
        /// parentCateg defaults to -1, the same as omitting it.
        /// </summary>
        Task<List<WorkflowVersionDto>> GetVersionsForDisplayName(string categoryName, string displayName, int parentCateg = -1);

        Task<List<RuntimeBindingDto>> GetRuntimes();

        Task<bool> AddRuntime(RuntimeBindingDto runtime);

        Task<bool> AddRuntimeGroup(RuntimeGroupDto group);

        Task<bool> EditRuntimeGroup(RuntimeGroupDto runtimeGroup);

        Task<bool> CheckRuntimeGroupNameExists(RuntimeGroupDto runtimeGroup);

        Task<bool> EditRuntime(RuntimeBindingDto runtime);

        Task<bool> RemoveRuntime(int runtimeId);

        Task<bool> RemoveRuntimeGroup(int groupId);

        Task<bool> DeleteWorkflowTimestamp(int id_workflowTimestamp, string username);

        Task<bool> RemoveCheckout(int idCheckout);

        Task<List<WfSnippetDto>> GetWorkflowSnippets();

        /// <summary>
        /// The four strings are named value-tuple elements; serialized, they are still Item1 to
        /// Item4.
        /// </summary>
        Task<List<(string TempUri, string TempId, string TempName, string activityhtml)>> GetMissingWorkflowSnippets(int timestmapId);

        Task<bool> SetCategoryIndex(int categoryID, int orderIndex, int parentID);

        Task<bool> EditWorkflowCategoryDto(WorkflowCategoryDto category);

        Task<bool> MergeCategories(WorkflowCategoryDto categResult, WorkflowCategoryDto cat);

        Task<bool> ClearTracking(string guid);

        /// <summary>
        /// skip and take are nullable, so either can be left unset independently.
        /// </summary>
        Task<List<KeyValuePair<string, DateTime>>> GetWorkflowTracking(string guid, int? skip, int? take);

        Task<WorkflowDisplayNameDto> GetWorkflowDisplayName(int id);

        Task<int> CreateWorkflowVersion(WorkflowVersionDto newVersion);

        Task<int> CreateWorkflowDisplayNameDto(WorkflowDisplayNameDto newDisplayName, string username);

        Task<bool> GetPersistableState(int timestampId);

        Task<List<object>> GetWorkflowTrackingDataApprovals(string wfGuid, int userId);

        /// <summary>
        /// Only skipIcon is optional, defaulting to false. The other three flags are required.
        /// </summary>
        Task<List<WorkflowTimestampDto>> GetWorkflowTimestampsByVersionId(int versionId, bool hasSource, bool hasScreenshot, bool skipForeignKeys, bool skipIcon = false);

        Task<bool> HasRightsOnDisplayName(int id, string username, string domain);

        Task<string> GetPendingWorkflowBookmark(string wfGuid);

        /// <summary>
        /// Completes without a value. Errors arrive as exceptions on await.
        /// </summary>
        Task SaveActivityLibrary(string fileName, byte[] data);

        /// <summary>
        /// Completes without a value. Errors arrive as exceptions on await.
        /// </summary>
        Task SaveReferenceLibrary(string fileName, byte[] data);

        Task<string> GetCentralizedRepositoryPath();

        Task<bool> ResumeIdleWorkflow(string guid, byte[] value);

        Task<List<CInstanceFolder>> GetFlowsterInstances();

        Task<List<CInstance>> GetFlowsterInstancesList();

        Task<bool> EditDisplayName(WorkflowDisplayNameDto model);

        Task<bool> EditVersionName(EditVersion editVersion);

        Task<int> AddFlowsterInstance(CInstance instance, CInstanceFolder folder);

        Task<bool> EditFlowsterInstance(CInstance instance);

        Task<bool> DeleteFlowsterInstance(CInstance instance);

        Task<int> AddFolderInstance(CInstanceFolder folder);

        Task<bool> EditFolderInstance(CInstanceFolder instance);

        Task<bool> DeleteFolderInstance(CInstanceFolder instance);

        Task<int> MoveCategory(int orderIndex, int categoryId, bool moveUp, int parentId);

        Task<int> MoveUpDownGenericObject(GenericMoveUpDownObject moveObject);

        Task<bool> EnableDcenterLicensedWorkflows(string username);

        Task<bool> DisableDcenterLicensedWorkflows(string username);

        Task<bool> ClearLogsOlderThan(DateTime untilDate);

        Task<Category> GetWorkflowCategoryByWfId(int wfId);

        Task<WorkflowCategoryDto> GetWorkflowCategoryByName(string name);

        Task<byte[]> GenerateSupportFile(DateTime startDate, string loggedInUser, string loggedInDomain, string flowsterVersion);

        Task<byte[]> GetWorkflowCategoryImage(int id);

        Task<byte[]> GetWorkflowIcon(int id);

        Task<byte[]> GetWorkflowTimestampScreenshot(int timestampId);

#if LEFT_OUT // every copy builds on names that exist nowhere (see WFManagementService.9.cs and .52.cs)
        Task<bool> PrepareActivityApprovalProcess(int tenantId);
#endif
#if LEFT_OUT // its only implementation builds on the dynamic approval form, which exists nowhere (WFManagementService.11.cs)
        Task<bool> PrepareApprovalWithValuesProcess(int tenantId);
#endif

        Task<bool> ChangeAutostartWorkflow(int displayId, int timestampId, bool isAutoStart);

        Task<bool> ToggleExclusiveMode(int timestampId, bool isExclusive);

        Task<bool> ToggleIsPersistable(int timestampId, bool isPersistable);

        Task<bool> ToggleIsScheduledDisabled(int timestampId, bool isScheduled, int type);

        Task<bool> ToggleIsTestMode(int timestampId, bool isTestMode);

        Task<bool> ChangeTrackingData(WorkflowTrackingDataVM model);

        Task<bool> ChangeParameterVisibility(WorkflowParameterVisibilityVM model);

        Task<CInstance> GetFlowsterInstance(int id);

        Task<bool> CheckActiveChange(int id);

        Task<bool> HasBrokenLinksToSnippets(int timestampId);

        Task<bool> SetToogleTestMode(int timestampID, string source, bool status);

        Task<bool> GetToogleTestMode(int timestampID);

        Task<List<WfSnippetDto>> GetSnippetsForWorkflow(int wfID);

        Task<bool> SaveWorkflowParameterDependencies(int timestampId, int parameterId, string dependencies);

        Task<ActivityApprovalDetailDto> GetActivityApprovalDetails(int idApprovalDetails);

        Task<int> CheckWfCheckout(int timestampId);

        Task<bool> CheckWfScheduled(int timestampId);

        Task<bool> CheckForScheduledLocked(CheckForScheduledLockedVM model);

        Task<List<PersistanceLogDto>> GetPersistenceDetailsAsync(string wfGuid);

        /// <summary>
        /// parentId defaults to -1, the same as omitting it.
        /// </summary>
        Task<int> CategoryExists(string categoryName, int parentId = -1);

        Task<bool> CheckCategoryNameExists(string categoryName, int? categoryId, int languageId);

        /// <summary>
        /// onlySchedule defaults to false.
        /// </summary>
        Task<int> CheckCategoryDeleted(int wfCategoryId, bool onlySchedule = false);

        Task<int> GetExecutionAgentsCount();

        Task<byte[]> GetCentralizedRepositoryFile(string name);
        /// <summary>
        /// Elements are named, so callers can read fileName and lastWrite directly.
        /// </summary>
        Task<List<(string fileName, DateTime lastWrite)>> GetCentralizedRepositoryFiles();

        Task<bool> ToggleViewAllUsersAsync(int timestampId, bool isViewAllUsers);

        Task<bool> ToggleDefaultViewAllUsersAsync(int timestampId, bool defaultViewAllUsers);

        Task<bool> ToggleIsFallbackAsync(int timestampId, bool isFallback);

        Task<bool> ToggleDefaultFalbackAsync(int timestampId, bool defaultFalback);

        Task<bool> ToggleIsCommentVisible(int timestampId, bool isCommentVisible);

        Task<bool> ToggleViewSummary(int timestampId, bool value);
        Task<List<WorkflowState>> GetActivityStates(string guid);

        //voters
        Task<bool> InsertActiveVote(int idTimestamp, string samaccount, DateTime timestamp);

        Task<bool> ClearActiveVotes(int idTimestamp);

        Task<int> GetActiveVotesCount(int idTimestamp);

        Task<bool> UserHasVote(int idTimestamp, string samaccount);

        Task<List<WfTimestampActiveVotes>> GetVotersForTimestamp(int idTimestamp);

        /// <summary>
        /// Every binding detail, including credentials and tenantId, is passed in. The result is a
        /// string.
        /// </summary>
        Task<string> InsertRuntimeBinding(int runtimeType, string runtimeGroup, string runtimeEndpoint, string user, string password, string domain, string returnString, int tenantId);

        Task<bool> RemoveRuntimeBinding(string endpoint, int tenantId);

        Task<List<WfDisplayName>> GetWorkflowDisplayNames();

        Task<int> GetTrackingDataId(string wfGuid);

        Task<bool> CleanSnippetSources(List<int> timestamps, bool skipLoggingInfo = false);

        /// <summary>
        /// The result is the non-generic IList, so its elements come back as object and must be
        /// cast.
        /// </summary>
        Task<System.Collections.IList> GetObjectTranslations(TranslationObject model);

        Task<List<WorkflowVersionDto>> GetVersionsForDisplayNameId(int id);

        /// <summary>
        /// This returns reference Tuple objects, while GetMissingWorkflowSnippets returns a list of
        /// value tuples. The two list types cannot be assigned to each other without converting
        /// each element.
        /// </summary>
        Task<List<Tuple<string, string, string, string>>> GetLinkedSnippets(int timestampId);

        Task<int> AddInfoElement(WorkflowInfoElementDto model);

        Task<bool> EditInfoElement(WorkflowInfoElementDto model);

        Task<bool> DeleteInfoElement(int id);

        Task<List<WorkflowInfoElementDto>> GetInfoElementsForCategory(int id);

        Task<WorkflowInfoElementDto> GetInfoElement(int id);

        Task<bool> MoveInfoElement(int id, int categoryId);

        Task<string> GetCatNameById(int categoryId);

        Task<bool> IsWorkflowTimestampActive(int timestampId);

        Task<string> GetWorkflowSource(int timestampId);

        Task<bool> ChangeActiveWorkflowTimestamp(string workflowSource, int timestampId, int displayNameId, bool isDefault);

        Task<bool> ToggleTestModes(int timestampId);

        Task<List<WorkflowCategoryDto>> GetSubCatsFirstLevel(int id);

        /// <summary>
        /// categoryIds defaults to null. onlyApproval has no default.
        /// </summary>
        Task<List<WorkflowTimestampDto>> GetActiveWorkflowTimestamps(bool onlyApproval, List<int> categoryIds = null, string categoryName = "", string displayName = "");
    }
}
