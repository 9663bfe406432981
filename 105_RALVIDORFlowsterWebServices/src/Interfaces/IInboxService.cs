using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    public interface IInboxService
    {
        /// <summary>
        /// Gets the timestamps for a specific user on whom to validate.
        /// </summary>
        /// <param name="id">The user's id.</param>
        /// <returns>The list containing the timestamps.</returns>
        Task<List<ApprovalDetailsDto>> GetTimestampsApproval(int id);

        /// <summary>
        /// Gets the timestamps for a specific user for initial parameters validation.
        /// </summary>
        /// <param name="userID">The user's id.</param>
        /// <returns>The list containing the timestamps.</returns>
        Task<List<WorkflowStartParametersDto>> GetTimestampsRunning(int userID);

        /// <summary>
        /// Gets the start parameters and details for waiting workflow.
        /// </summary>
        /// <param name="wfGuid">The wf guid.</param>
        /// <returns>Task containing the details.</returns>
        Task<WorkflowStartParametersDto> GetRunningWfStartParameters(string wfGuid);


        /// <summary>
        /// Gets the start parameters from waiting for more input wfs.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="userID">User ID.</param>
        Task<List<Workflow>> GetWaitingForMoreInputParameters(string username, int userID);

        /// <summary>
        /// Gets the start parameters from waiting for more input wfs.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="userID">User ID.</param>
        /// <param name="guid">The wf GUID.</param>
        Task<Workflow> GetWaitingForMoreInputParameter(string username, int userID, string guid);


        /// <summary>
        /// Gets the timestamps for a specific user on whom to validate.
        /// </summary>
        /// <param name="userID">The user's id.</param>
        /// <returns>The list containing the timestamps.</returns>
        Task<Dictionary<bool, List<ApprovalActivity>>> GetTimestampsApprovalFromActivity(int userID);

        /// <summary>
        /// Gets the timestamps for a specific user on whom to validate.
        /// </summary>
        /// <param name="userID">The user's id.</param>
        /// <returns>The list containing the timestamps.</returns>
        Task<Dictionary<bool, List<Tuple<ActivityApprovalDetailDto, Workflow>>>> GetTimestampsApprovalWithValues(int userID);


        /// <summary>
        /// Gets the special persisted workflows for specific user.
        /// </summary>
        /// <param name="userID">The user ID.</param>
        /// <param name="approval">The workflow type approval or approval with values.</param>
        /// <param name="wfGuid">The workflow GUID, optional.</param>
        /// <returns>The inbox tuple list.</returns>
        Task<List<Workflow>> GetSpecialPersistedWorkflowsForStartedByUser(int userID, Workflow.WorkflowType approval, string wfGuid = null);

        /// <summary>
        /// Gets the workflow statistics.
        /// </summary>
        /// <returns>A collection of UserWf Presistance.</returns>
        Task<List<WorkflowReportingDto>> GetWfStatisticsPersistance(int iPageSize, int iPage, bool bShowApproval, bool bShowApprovalActivity, bool refreshRequired, DateTime? workflowStartFilter, DateTime? workflowEndFilter, string userFilter, string domain, string workflowFilter, WorkflowStateEnum? status, RestApi.Infrastructure.Enums.ReportingSortColumnEnum dashboardSortColumn, string trackingValue);

        /// <summary>
        /// Gets the logo from the tenant file system (if it exists).
        /// </summary>
        /// <returns>The logo image as binary data.</returns>
        Task<byte[]> GetLogoForTenant();

        /// <summary>
        /// Votes the specified group id and vote.
        /// </summary>
        /// <param name="idGroupChild">The group id.</param>
        /// <param name="idDetails">The id of the workflow approval details.</param>
        /// <param name="vote">The vote of the user.</param>
        /// <returns>The result of approval.</returns>
        Task<bool> VoteUser(int idGroupChild, int idDetails, string vote, string comment);

        /// <summary>
        /// Deletes an approval log by Id.
        /// </summary>
        /// <param name="idApprovalLog">Id of the approval log</param>
        /// <param name="type">Type  of approval. (1- wfapprovalusers, 2 - wfapprovaluseractivity)</param>
        Task<bool> DeleteApprovalLogByApId(int idApprovalLog, int type);

        /// <summary>
        /// Votes the user for approval from activity.
        /// </summary>
        /// <param name="idGroupChild">The user id.</param>
        /// <param name="idApprovalDetails">The approval od.</param>
        /// <param name="vote">The vote.</param>
        /// <param name="comment">The comment.</param>
        /// <returns>Result of operation.</returns>
        Task<bool> VoteUserForApprovalFromActivity(int idGroupChild, int idApprovalDetails, string vote, string comment);

        /// <summary>
        /// Unlike VoteUser and VoteUserForApprovalFromActivity, which take the vote as a string,
        /// this member takes it as a bool. It also takes a byte array value together with the user
        /// id and approval details id. Callers must convert the vote and supply that value when
        /// switching between these members.
        /// </summary>
        Task<bool> VoteApprovalWithValuesForIdleWorkflow(int idApprovalDetails, int userId, bool vote, string comment, byte[] value);

        /// <summary>
        /// Stops the approval.
        /// </summary>
        /// <param name="id">The id of the workflow.</param>
        /// <returns>The result of the stop operation.</returns>
        Task<bool> StopApproval(int id);

        /// <summary>
        /// Stops the approval.
        /// </summary>
        /// <param name="id">The id of the workflow.</param>
        /// <returns>The result of the stop operation.</returns>
        Task<bool> StopApprovalFromActivity(int id);


        /// <summary>
        /// Stops the running wf.
        /// </summary>
        /// <param name="guid">The unique guid of the wf</param>
        /// <returns>The result of the stop operation</returns>
        Task<bool> StopRunning(string guid);

        /// <summary>
        /// Deletes the pending workflow.
        /// </summary>
        /// <param name="id">The id of the workflow.</param>
        /// <returns>The result of the delete operation.</returns>
        Task<bool> DeletePending(int id);

        /// <summary>
        /// Gets a certain timestamp that has a running workflow.
        /// </summary>
        /// <param name="guid">The unique guid the workflow.</param>
        Task<Workflow> GetTimestampsApprovalWithValuesByGuid(string guid);

        /// <summary>
        /// Gets the needed parameters from the database, for a certain wftimestamps id.
        /// </summary>
        /// <param name="idWfTimestamp">The id of the wftimestamps.</param>
        /// <returns>Task containing the parameters as list of wfParametersDto.</returns>
        Task<List<WorkflowParameterDto>> GetParametersFromDB(int idWfTimestamp, bool skipDataSources = false, int groupId = -1, bool includeOnlyConfigs = false);

        /// <summary>
        /// Gets a list containing all the output parameters from a timestamp.
        /// </summary>
        /// <param name="idWfTimestamp">The id of wftimestamps.</param>
        /// <returns>List containing output paramters.</returns>
        Task<List<WorkflowParameterDto>> GetOutParametersFromDB(int idWfTimestamp);

        /// <summary>
        /// Gets the parameter from the database, for a certain wftimestamps id.
        /// </summary>
        /// <param name="idWfTimestamp">The id of the workflow timestamp</param>
        /// <returns>Task containing the parameters as list of wfParametersDto.</returns>
        Task<WorkflowParameterDto> GetParametersFromDBForId(int idWfTimestamp, int id);

        /// <summary>
        /// Gets the needed Parameters from the Database, from a certain wftimestamps id including globalvariables attributes
        /// </summary>
        /// <param name="idWfTimestamp">The id of the wftimestamps</param>
        /// <returns>Task containing the params as list of wfParameterDto</returns>
        Task<List<WorkflowParameterDto>> GetParametersFromDBWithGlobalVar(int idWfTimestamp);

        /// <summary>
        /// Gets the needed Parameters from the Database, from a certain wftimestamps id including globalvariables attributes
        /// </summary>
        /// <param name="idWfTimestamp">The id of the wftimestamps</param>
        /// <returns>Task containing the params as list of wfParameterDto</returns>
        Task<List<WorkflowParameterDto>> GetParametersFromDBWithGlobalVarForParGroup(int idWfTimestamp, int? paramGrpId);

        /// <summary>
        /// Gets the parameter groups from the database.
        /// </summary>
        /// <param name="idWfTimestamp">The id of the wftimestamps.</param>
        /// <returns>Task containing the parameter groups as list of wfParamterGroupDto.</returns>
        Task<List<WorkflowParameterGroupDto>> GetWFParameterGroups(int idWfTimestamp, bool showIcon = false);

        /// <summary>
        /// Gets the parameter groups from the database.
        /// </summary>
        /// <param name="idWfTimestamp">The id of the wftimestamps.</param>
        /// <param name="name">Parameter group name, if the name is "Input" the actions will also be included</param>
        /// <returns>Task containing the parameter groups as list of wfParamterGroupDto.</returns>
        Task<WorkflowParameterGroupDto> GetWFParameterGroupsWithName(int idWfTimestamp, string name = null);

        /// <summary>
        /// Clears the persistence flag of the least recent workflow.
        /// </summary>
        /// <param name="wfguid">The unique wf id.</param>
        /// <param name="all">A flag indicating whether the clear operation should work for all wfs of the user without any parameter.</param>
        /// <returns>True or false.</returns>
        Task<bool> ClearPersistFlag(string wfguid, bool all = false, string username = "");


        /// <summary>
        /// Gets the approval log by the id of the approval details.
        /// </summary>
        /// <param name="apId">The id of the approval details.</param>
        /// <returns>The list of logs.</returns>
        Task<List<ApprovalLogDto>> GetApprovalLogsByApId(int apId, int? approvalType = null);

        /// <summary>
        /// Gets a workflow timestamp by it's id.
        /// </summary>
        /// <param name="idWfTimestamp">The id of the workflow timestamp.</param>
        /// <returns>the result of the operation.</returns>
        Task<WorkflowTimestampDto> GetWorkflowTimestamp(int idWfTimestamp);

        /// <summary>
        /// Gets all the users assigned to an approval with values
        /// </summary>
        /// <param name="apId">The approval id</param>
        /// <returns>The result of the operation.</returns>
        Task<(List<string> users, bool result)> GetUsersForApprovalWithValues(int apId);

        /// <summary>
        /// Resumes an idle workflow.
        /// </summary>
        /// <param name="guid">The guid of the workflow.</param>
        /// <returns>The result of the operation.</returns>
        Task<bool> ResumeIdleWorkflow(string guid, byte[] serialized);

        /// <summary>
        /// Gets the users for a specific activity (based on the type).
        /// </summary>
        /// <param name="id">The id of the activity - identifier and workflowtimestamps id.</param>
        /// <returns>The collection of users.</returns>
        Task<List<GroupChildDto>> GetActivityUsers(int id);

        /// <summary>
        /// Gets the user by id.
        /// </summary>
        /// <param name="idGroupChild">The user id.</param>
        /// <returns>The user.</returns>
        Task<GroupChildDto> GetUserById(int idGroupChild);

        /// <summary>
        /// Creates or gets the user.
        /// </summary>
        /// <param name="userActivity">The username of the user (display name).</param>
        /// <returns>The id of the user.</returns>
        Task<int> CreateOrGetUser(string userActivity);

        /// <summary>
        /// Creates or gets an external user from the GroupChildDto.
        /// </summary>
        /// <param name="groupChild">The groupchild object.</param>
        /// <param name="tenantId">The tenant id, default is 0 which means get the tenant from the x-tenant-id request header.</param>
        Task<int> CreateOrGetExternalUserAsync(GroupChildDto groupChild, int tenantId = 0);

        /// <summary>
        /// Gets the Parameter View model for a guid and initial values.
        /// </summary>
        /// <param name="wfGuid">The wfguid.</param>
        /// <param name="initialValues">A flag including whether the values are the initial values.</param>
        /// <returns>The parameter view model.</returns>
        Task<List<ParameterLogVM>> GetDisplayValues(string wfGuid, bool initialValues = false);

        /// <summary>
        /// Gets a workflow from activity by a custom guid
        /// </summary>
        /// <param name="wfGuid">The wfguid.</param>
        /// <returns>The activity approval object, modified for reporting.</returns>
        Task<ApprovalActivity> GetTimestampsApprovalFromActivityByGuid(string wfGuid);

        /// <summary>
        /// Creates parameter logs from a specific workflow to the current new workflow.
        /// </summary>
        /// <param name="sourceGuid">The source workflow guid</param>
        /// <param name="targetGuid">The target workflow guid</param>
        /// <returns>True or false.</returns>
        Task<bool> AddInitialDisplayValuesFromASpecificWorkflow(string sourceGuid, string targetGuid);

        /// <summary>
        /// Get the inbox information in a single request
        /// </summary>
        /// <param name="model">The request model.</param>
        /// <returns>The inbox response model.</returns>
        Task<InboxResponseModel> GetAllInboxInformation(InboxRequestModel model);
    }
}
