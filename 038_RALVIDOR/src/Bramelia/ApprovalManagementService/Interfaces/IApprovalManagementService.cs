/*
 * Declares the asynchronous contract for approval handling: creating approval roles, recording and
 * processing approval details, changing their status, reading and writing approval logs, issuing
 * and checking email tokens, and building inbox data. Every member returns a Task, so callers
 * await each result. The interface fixes only signatures and parameter types and leaves the
 * behaviour to its implementations.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.ApprovalManagementService.Interfaces
{
    public interface IApprovalManagementService
    {
        Task<ApprovalRoleDto> CreateApprovalRole(Role role);
        Task<int> InsertApprovalDetails(WorkflowStartParametersDto parameters);
        /// <summary>
        /// Two overloads share the group child id: this one identifies the approval details by id,
        /// and the next one receives an already loaded ApprovalDetailsDto.
        /// </summary>
        Task<ApprovalDetailsDto> ProcessDetails(int idGroupChild, int idApprovalDetails);
        Task<ApprovalDetailsDto> ProcessDetails(int idGroupChild, ApprovalDetailsDto details);
        Task<bool> StopApprovalFromActivity(int detailsId);
        Task<string> GetStoragePath();

        Task<bool> DeleteApprovalLogByApId(int idApprovalLog, int type);
        /// <summary>
        /// approvalType defaults to null, so callers can leave it out.
        /// </summary>
        Task<List<ApprovalLogDto>> GetApprovalLogsByApId(int apId, int? approvalType = null);
        Task<List<ApprovalLog>> GetApprovalLogsByWfGuid(string wfGuid);
        Task<bool> StopApproval(int detailsId);
        Task<List<ApprovalDetailsDto>> GetTimestampsApproval(int idGroupChild);
        Task<ApprovalDetailsDto> GetApprovalDetailById(int id);
        /// <summary>
        /// denyAction is a nullable bool, so a log entry can be written with no value for it,
        /// unlike the other flags, which must always be supplied.
        /// </summary>
        Task<bool> WriteApprovalLog(Guid executionGuid, int roleId, int groupChildId, int approvalDetailId, int approvalType, string status, string denyComment, bool isSequential, bool approved, int numberOfDays, bool? denyAction);
        Task<Dictionary<string, object>> GetArgumentsForApproval();
        Task<List<Workflow>> GetSpecialPersistedWorkflows(string username, int? assignedUserIdFilter, WorkflowTypeEnum type, string wfGuidFilter);
        Task<List<Workflow>> GetSpecialPersistedWorkflowsForStartedByUser(int idGroupChild, Workflow.WorkflowType type, string wfGuidFilter);
        Task<ActivityApprovalDetailDto> GetDetailsForApprovalFromActivity(string wfGuid);
        Task<bool> ChangeStatusForApprovalFromActivity(string wfGuid, string status);
        /// <summary>
        /// Like ProcessDetails, SetStatus has an overload taking an id and one taking a loaded
        /// ApprovalDetailsDto, and both report the outcome as a bool.
        /// </summary>
        Task<bool> SetStatus(int appDetailsId, ApprovalDetailsStatusEnum newStatus);
        Task<bool> SetStatus(ApprovalDetailsDto approvalDetail, ApprovalDetailsStatusEnum newStatus);
        Task InsertTerminatedApproval(ApprovalDetailsDto parameters, string Message, string denyComment);
        Task<bool> IsVoteNeededForActivityApproval(ActivityApprovalDetailDto details);
        Task<bool> IsTimestampUsedInApprovalProcess(int timestampId);
        Task<bool> SetApprovalMapping(ApprovalMappingDto amapping);
        Task<ApprovalMappingDto> GetApprovalMapping(int action_timestamp_ID);
        /// <summary>
        /// The email token members take the token as a view model when generating it and as a
        /// string when checking or using it.
        /// </summary>
        Task<EmailToken> GetEmailTokenAsync(string userId, string domain, int approvalId, int approvalType, DateTime expirationDate);
        Task<string> GenerateEmailTokenAsync(EmailTokenVM emailToken);
        Task<bool> IsEmailTokenValidAsync(string token);
        Task<bool> UseEmailTokenAsync(string token);
        Task<string> GetActivityApprovalDetailGuidAsync(int id);
        Task<bool> IsExpiredWorkflowWithApprovalActivity(ActivityApprovalDetailDto appDetail);
        Task<InboxResponseModel> GetAllInboxInformation(InboxRequestModel model);
    }
}
