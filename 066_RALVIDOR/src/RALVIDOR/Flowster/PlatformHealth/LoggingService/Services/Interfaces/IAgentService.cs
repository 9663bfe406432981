/*
 * Declares the asynchronous operations an agent machine uses against the platform. They cover
 * fetching pending, resumable and stop-required workflows for a machine and runtime group, and
 * persisting durable instances, tracking, logs, outputs, start parameters and activity states.
 * They also cover creating and logging approvals, reading global variables, settings, roles and
 * centralized repository files, and sending mail. Every member except GetStoragePath returns a
 * Task, and most of the update members report their result as a bool.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces
{
    public interface IAgentService
    {
        /// <summary>
        /// The result pairs an integer with a byte payload for the given machine and runtime group.
        /// </summary>
        Task<Tuple<int, byte[]>> GetPendingWorkflowTask(string agentMachine, int runtimeGroupId);
        Task<Dictionary<string, string>> GetAgentInfo(string agentMachine);
        Task<SystemInstancesTable> getDurableInstance(string wfGuid);
        Task<bool> setDurableInstance(SystemInstancesTable setInstance);
        Task<bool> UpdateTrackingItems(int userID, string guid, List<KeyValuePair<string, DateTime>> tracking, bool fromDesigner);
        /// <summary>
        /// Each tuple carries two strings and an object value for the given timestamp id.
        /// </summary>
        Task<List<Tuple<string, string, object>>> GetAllScriptsForTimestamp(int timestampID);
        /// <summary>
        /// params lets callers pass any number of variable names, including none.
        /// </summary>
        Task<List<GvVariable>> GetGlobalVariableValues(params string[] Names);
        Task<string> GetEmailForAccount(string samAccount, int IdGroupChild);
        Task<string> GetEmailForAccountByDomain(string user, string domain);
        Task<bool> sendMail(string address, string subject, string content);
        Task<bool> ChangeNotifiedByMailForWf(int approvalId, bool? notifiedByMail, bool? notifiedByMailForExpired);
        Task<List<Role>> GetRoles();
        /// <summary>
        /// denyAction is nullable, so it can be left unset as well as true or false.
        /// </summary>
        Task<bool> WriteApprovalLog(Guid executionGuid, int roleId, int groupChildId, int approvalDetailId, int approvalType, string status, string denyComment,
            bool isSequential, bool approved, int numberOfDays, bool? denyAction);
        Task<int> InsertApprovalFromActivity(string wfGuid, ActivityApprovalDetail activityApprovalDetail);
        /// <summary>
        /// The two nullable flags allow approve-by-all and sequential approval to stay unset.
        /// </summary>
        Task<int> InsertApprovalActivityRole(List<string> users, List<string> escalationUsers, bool? approveByAll, bool? sequentialApproval, int delay, bool continueExecution);
        Task<bool> UpdateWorkflowLog(int userID, string guid, string workflowData, DateTime endTimestamp, string errorMessage, WorkflowStateEnum wfStateEnum, byte[] workflwoStartParameters);
        Task<bool> UpdatePersistanceLogs(string workflowGUID, int userId, DateTime? startExecution, DateTime? endExecution, string status);
        Task<string> GetUserIdentifierById(int id);
        Task<bool> SetWorkflowOutputs(byte[] binaryOutArgs, string wfGuid);
        /// <summary>
        /// all defaults to false when the argument is omitted.
        /// </summary>
        Task<bool> DeleteDurableInstance(string wfGuid, bool all = false);
        Task<bool> InsertWorkflowLog(WfLog log);
        Task<byte[]> GetCentralizedRepositoryFile(string name);
        /// <summary>
        /// Each entry pairs a string with a DateTime.
        /// </summary>
        Task<List<(string, DateTime)>> GetCentralizedRepositoryFiles();
        Task<List<WfTimestamp>> GetWorkflowsTimestampsByDisplayNameID(int displayNameId, bool isDefault);
        string GetStoragePath();
        Task<bool> UpdatePendingWorkflow(string guid, int entryId, bool requiresResume, int idAgent);
        Task<bool> ClearPendingWorkflowData(string wfGuid);
        Task<bool> DeletePendingWorkflow(string wfGuid);
        /// <summary>
        /// Unlike GetPendingWorkflowTask, this call also takes the runtime agent id.
        /// </summary>
        Task<PendingResumeWorkflowVM> GetPendingResumeWorkflowTask(string agentMachine, int runtimeGroupId, int runtimeAgentId);
        Task<string> GetCleanSource(int timestampId, bool? isFromDesigner);
        Task<bool> WriteLastScore(int agentId, float score);
        /// <summary>
        /// Each entry pairs a string with a byte payload for the given machine and runtime group.
        /// </summary>
        Task<List<(string, byte[])>> WorkflowsThatRequiresStop(string agentMachine, int runtimeGroupId);
        Task<string> GetCentralizedRepositoryPath();
        Task<bool> SaveWorkflowStartParameters(WorkflowStartParametersDto wfStartParametersDto, string guid);
        Task<NotificationSettingsVM> GetNotificationSettingsAsync();
        Task<bool> GetSettingValueForUseStaticConnection(int id);
        /// <summary>
        /// Each state is a named tuple of activity display name, state and activity name.
        /// </summary>
        Task<bool> UpdateActiviyStates(string guid, List<(string activityDisplayName, string activityState, string activityName)> states);
        Task<List<(string name, string value, string type)>> GetGVAttributeValues(string[] names);
        Task<List<string>> GetWorkflowsStartedByAgent(int runtimeBindingId);
        Task<bool> TerminateWorkflow(string guid);
        /// <summary>
        /// The tuple order differs from UpdateActiviyStates: activity name, state, then display
        /// name.
        /// </summary>
        Task<List<(string activityName, string activityState, string activityDisplayName)>> GetActiviyStates(string guid);
        Task<Tuple<string, DateTime, string, bool>> GetAgentLoggingInfo(int runtimeId, int timestampId);
        Task<bool> SendMailWithTranslations(SendMailWithTranslationsModel model);
        Task<bool> UpdatePendingWorkflowBookmark(string guid, string bookmark);
        Task<bool> ValidateEventToken(string token);
        /// <summary>
        /// The three strings travel together as one tuple argument.
        /// </summary>
        Task<bool> ResumePendingWorkflowBookmark(Tuple<string, string, string> data);
        Task<bool> UpdateWorkflowStateEnum(string guid, WorkflowStateEnum wfState);
        Task<bool> UpdatePendingWorkflowAgent(string guid, bool requiresResume, int idAgent);
        Task<bool> LogParameters(string wfGuid, List<ParameterLogVM> parameters, int wfTimestamp, bool isActionParameter);
    }
}
