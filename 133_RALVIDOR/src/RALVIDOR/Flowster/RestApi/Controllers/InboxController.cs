using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    [Route("api/[controller]")]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class InboxController : Controller
    {
        private IUserManagementService _userManagementService;
        private IWFManagementService _wfManagementService;
        private IApprovalManagementService _approvalManagementService;
        private IParametersManagementService _parametersManagementService;
        private IReportingManagementService _reportingManagementService;
        private ITenantsManagementService _tenantsManagementService;
        private IApprovalRolesManagementService _rolesManagementService;
        private DAL.TenantLibrary.Database.Database _database;

        public InboxController(
            IApprovalManagementService approvalManagementService,
            IWFManagementService wfManagementService,
            IReportingManagementService reportingManagementService,
            ITenantsManagementService tenantsManagementService,
            IParametersManagementService parametersManagementService,
            IUserManagementService userManagementService,
            IApprovalRolesManagementService rolesManagementService,
            DAL.TenantLibrary.Database.Database database)
        {
            _approvalManagementService = approvalManagementService;
            _wfManagementService = wfManagementService;
            _reportingManagementService = reportingManagementService;
            _tenantsManagementService = tenantsManagementService;
            _parametersManagementService = parametersManagementService;
            _userManagementService = userManagementService;
            _rolesManagementService = rolesManagementService;
            _database = database;
        }

        [HttpGet]
        [Route("GetTimestampsApproval/{idGroupChild}")]
        [Authorize]
        public async Task<IActionResult> GetTimestampsApproval(int idGroupChild)
        {
            try
            {
                var approvalDetail = await _approvalManagementService.GetTimestampsApproval(idGroupChild);
                return new OkObjectResult(approvalDetail);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetTimestampsRunning/{userID}")]
        [Authorize]
        public async Task<IActionResult> GetTimestampsRunning(int userID)
        {
            try
            {
                var wfDetails = await _wfManagementService.GetTimestampsRunning(userID);
                return new OkObjectResult(wfDetails);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetRunningWfStartParameters/{wfGuid}")]
        [Authorize]
        public async Task<IActionResult> GetRunningWfStartParameters(string wfGuid)
        {
            try
            {
                var wfDetails = await _wfManagementService.GetRunningWfStartParameters(wfGuid);
                return new OkObjectResult(wfDetails);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("GetWaitingForMoreInputParameters")]
        [Authorize]
        public async Task<IActionResult> GetWaitingForMoreInputParameters([FromBody] KeyValuePair<string, int> userInformation)
        {
            try
            {
                var workflows = await _wfManagementService.GetWaitingForMoreInputParameters(userInformation.Key, userInformation.Value);
                return new OkObjectResult(workflows);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("GetWaitingForMoreInputParameter")]
        [Authorize]
        public async Task<IActionResult> GetWaitingForMoreInputParameter([FromBody] KeyValuePair<string, int> userInformation, string guid)
        {
            try
            {
                var workflows = await _wfManagementService.GetWaitingForMoreInputParameter(userInformation.Key, userInformation.Value, guid);
                return new OkObjectResult(workflows);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetTimestampsApprovalFromActivity/{userID}")]
        [Authorize]
        public async Task<IActionResult> GetTimestampsApprovalFromActivity(int userID)
        {
            try
            {
                var approvals = await _wfManagementService.GetTimestampsApprovalFromActivity(userID);
                return new OkObjectResult(approvals);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("GetTimestampsApprovalFromActivityByGuid")]
        [Authorize]
        public async Task<IActionResult> GetTimestampsApprovalFromActivityByGuid([FromBody] string wfGuid)
        {
            try
            {
                var approvals = await _wfManagementService.GetTimestampsApprovalFromActivityByGuid(wfGuid);
                return new OkObjectResult(approvals);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("GetSpecialPersistedWorkflows")]
        [Authorize]
        public async Task<IActionResult> GetSpecialPersistedWorkflows([FromBody] PersistedWfDetails wfDetails)
        {
            try
            {
                var wfs = await _approvalManagementService.GetSpecialPersistedWorkflows(wfDetails.Username, wfDetails.AssignedUserIdFilter, wfDetails.Type, wfDetails.WfGuidFilter);
                return new OkObjectResult(wfs);
            }
            catch (Exception exc)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, exc.Message + " " + exc.InnerException?.ToString());
            }
        }

        [HttpPost]
        [Route("IsWorkflowFromDesignerWaitingForResume")]
        [Authorize]
        public async Task<IActionResult> IsWorkflowFromDesignerWaitingForResume([FromBody] string wfGuid)
        {
            try
            {
                var wfs = await _wfManagementService.IsWorkflowFromDesignerWaitingForResume(wfGuid);
                return new OkObjectResult(wfs);
            }
            catch (Exception exc)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, exc.Message + " " + exc.InnerException?.ToString());
            }
        }

        [HttpPost]
        [Route("GetPendingWorkflowBookmark")]
        [Authorize]
        public async Task<IActionResult> GetPendingWorkflowBookmark([FromBody] string wfGuid)
        {
            try
            {
                var bookmark = await _wfManagementService.GetPendingWorkflowBookmark(wfGuid);
                return new OkObjectResult(bookmark);
            }
            catch (Exception exc)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, exc.Message + " " + exc.InnerException?.ToString());
            }
        }

        [HttpPost]
        [Route("GetDisplayValues")]
        [Authorize]
        public async Task<IActionResult> GetDisplayValues([FromBody] string wfGuid, bool initialValues = false)
        {
            try
            {
                var workflows = await _parametersManagementService.GetDisplayValues(wfGuid, initialValues);
                return new OkObjectResult(workflows);
            }
            catch (Exception exc)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, exc.Message + " " + exc.InnerException?.ToString());
            }
        }

        [HttpPost]
        [Route("AddInitialDisplayValuesFromASpecificWorkflow")]
        [Authorize]
        public async Task<IActionResult> AddInitialDisplayValuesFromASpecificWorkflow([FromBody] (string guid, string initalGuid) workflowInfo)
        {
            try
            {
                var workflows = await _parametersManagementService.AddInitialDisplayValuesFromASpecificWorkflow(workflowInfo.guid, workflowInfo.initalGuid);
                return new OkObjectResult(workflows);
            }
            catch (Exception exc)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, exc.Message + " " + exc.InnerException?.ToString());
            }
        }

        [HttpGet]
        [Route("GetTimestampsApprovalWithValues/{userID}")]
        [Authorize]
        public async Task<IActionResult> GetTimestampsApprovalWithValues(int userID)
        {
            try
            {
                var appDetail = await _wfManagementService.GetTimestampsApprovalWithValues(userID);
                return new OkObjectResult(appDetail);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("GetSpecialPersistedWorkflowsForStartedByUser")]
        [Authorize]
        public async Task<IActionResult> GetSpecialPersistedWorkflowsForStartedByUser([FromBody] Tuple<int, Workflow.WorkflowType, string> details)
        {
            try
            {
                var wfs = await _approvalManagementService.GetSpecialPersistedWorkflowsForStartedByUser(details.Item1, details.Item2, details.Item3);
                return new OkObjectResult(wfs);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

#if LEFT_OUT // 147's GetPersistanceWorkflowReportingSummary is out of its interface (written against another data model)
        [HttpPost]
        [Route("GetWfStatisticsPersistance")]
        [Authorize]
        public async Task<IActionResult> GetWfStatisticsPersistance([FromBody] WorkflowStatisticsFilterVM filters)
        {
            try
            {
                var workflows = await _reportingManagementService.GetPersistanceWorkflowReportingSummary(filters.PageSize, filters.Page, filters.DashboardSortColumn, filters.ShowApproval, filters.ShowApprovalActivity, filters.RefreshRequired, filters.WorkflowStartFilter, filters.WorkflowEndFilter, filters.UserFilter, filters.Domain, filters.WorkflowFilter, filters.Status, filters.TrackingValue);
                return new OkObjectResult(workflows);
            }
            catch (Exception e)
            {
                throw new FlowsterException("Could not load statistics", e);
            }
        }
#endif

        [HttpGet]
        [Route("GetLogoForTenant")]
        [Authorize]
        public async Task<IActionResult> GetLogoForTenant()
        {
            try
            {
                var tenantId = int.Parse(HttpContext.Request.Headers["X-Tenant-Id"].FirstOrDefault());
                var tenant = await _tenantsManagementService.GetLogoByTenantId(tenantId);
                return new OkObjectResult(tenant);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("VoteUser")]
        [Authorize]
        public async Task<IActionResult> VoteUser([FromBody] UserVoteDetailsVM voteDetails)
        {
            try
            {
                var success = await _wfManagementService.InsertVote(voteDetails);
                return new OkObjectResult(success);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpDelete]
        [Route("DeleteApprovalLogByApId/{idApprovalLog}/{type}")]
        [Authorize]
        public async Task<IActionResult> DeleteApprovalLogByApId(int idApprovalLog, int type)
        {
            try
            {
                var success = await _approvalManagementService.DeleteApprovalLogByApId(idApprovalLog, type);
                return new OkObjectResult(success);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("VoteUserForApprovalFromActivity")]
        [Authorize]
        public async Task<IActionResult> VoteUserForApprovalFromActivity([FromBody] UserVoteDetailsVM voteDetails)
        {
            try
            {
                var success = await _wfManagementService.VoteUserForApprovalFromActivity(voteDetails.IdGroupChild, voteDetails.IdDetails, voteDetails.Vote, voteDetails.comment, null);
                return new OkObjectResult(success);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("VoteApprovalWithValuesForIdleWorkflow")]
        [Authorize]
        public async Task<IActionResult> VoteApprovalWithValuesForIdleWorkflow([FromBody] UserVoteDetailsVM voteDetails)
        {
            try
            {
                var success = await _wfManagementService.VoteApprovalWithValuesForIdleWorkflow(voteDetails.IdGroupChild, voteDetails.IdDetails, voteDetails.Vote, voteDetails.comment, voteDetails.Value);
                return new OkObjectResult(success);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("StopApproval/{id}")]
        [Authorize]
        public async Task<IActionResult> StopApproval(int id)
        {
            try
            {
                var success = await _approvalManagementService.StopApproval(id);
                return new OkObjectResult(success);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("StopApprovalFromActivity/{id}")]
        [Authorize]
        public async Task<IActionResult> StopApprovalFromActivity(int id)
        {
            try
            {
                var success = await _approvalManagementService.StopApprovalFromActivity(id);
                return new OkObjectResult(success);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("StopRunning/{guid}")]
        [Authorize]
        public async Task<IActionResult> StopRunning(string guid)
        {
            try
            {
                var success = await _wfManagementService.StopRunningAsync(guid);
                return new OkObjectResult(success);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("DeletePending/{id}")]
        [Authorize]
        public async Task<IActionResult> DeletePending(int id)
        {
            try
            {
                var success = await _wfManagementService.DeletePendingAsync(id);
                return new OkObjectResult(success);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetTimestampsApprovalWithValuesByGuid/{guid}")]
        [Authorize]
        public async Task<IActionResult> GetTimestampsApprovalWithValuesByGuid(string guid)
        {
            try
            {
                var appDetail = await _wfManagementService.GetTimestampsApprovalWithValuesByGuid(guid);
                return new OkObjectResult(appDetail);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetParametersFromDB/{idWfTimestamp}/{skipDataSources=false}/{groupId=-1}/{includeOnlyConfigs=false}")]
        [Authorize]
        public async Task<IActionResult> GetParametersFromDB(int idWfTimestamp, bool skipDataSources = false, int groupId = -1, bool includeOnlyConfigs = false)
        {
            try
            {
                var parameters = await _parametersManagementService.GetWorkflowParametersFromDb(idWfTimestamp, skipDataSources, groupId, includeOnlyConfigs);

                var userLanguageId = await _userManagementService.GetUserLanguageId();
                if (userLanguageId != null)
                {
                    parameters = await _userManagementService.TranslateParametersDto(parameters, userLanguageId.Value);
                }

                return new OkObjectResult(parameters);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetOutParametersFromDB/{idWfTimestamp}")]
        [Authorize]
        public async Task<IActionResult> GetOutParametersFromDB(int idWfTimestamp)
        {
            try
            {
                var parameters = await _parametersManagementService.GetOutParametersFromDb(idWfTimestamp);

                return new OkObjectResult(parameters);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetParametersFromDBForId/{idWfTimestamp}")]
        [Authorize]
        public async Task<IActionResult> GetParametersFromDBForId(int idWfTimestamp, int id)
        {
            try
            {
                var parameter = await _parametersManagementService.GetWorkflowParametersFromDb(idWfTimestamp, id);

                return new OkObjectResult(parameter);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetParametersFromDBWithGlobalVar/{idWfTimestamp}")]
        [Authorize]
        public async Task<IActionResult> GetParametersFromDBWithGlobalVar(int idWfTimestamp)
        {
            try
            {
                var parameter = await _parametersManagementService.GetWorkflowParametersWithGlobalVar(idWfTimestamp);

                return new OkObjectResult(parameter);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("GetParametersFromDBWithGlobalVarForParGroup")]
        [Authorize]
        public async Task<IActionResult> GetParametersFromDBWithGlobalVarForParGroup([FromBody] (int idWfTimestamp, int? groupId) details)
        {
            try
            {
                var parameter = await _parametersManagementService.GetWorkflowParametersWithGlobalVarByGroup(details.idWfTimestamp, details.groupId);

                return new OkObjectResult(parameter);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetWFParameterGroups/{idWfTimestamp}/{showIcon}")]
        [Authorize]
        public async Task<IActionResult> GetWFParameterGroups(int idWfTimestamp, bool showIcon = false)
        {
            try
            {
                var parameter = await _parametersManagementService.GetWFParameterGroups(idWfTimestamp, showIcon);
                return new OkObjectResult(parameter);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetWFParameterGroupsWithName/{idWfTimestamp}")]
        [Authorize]
        public async Task<IActionResult> GetWFParameterGroupsWithName(int idWfTimestamp, string name)
        {
            try
            {
                var parameter = await _parametersManagementService.GetWFParameterGroupWithName(idWfTimestamp, name);
                return new OkObjectResult(parameter);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("ClearPersistFlag")]
        [Authorize]
        public async Task<IActionResult> ClearPersistFlag([FromBody] (string guid, bool forceClear, string user) details)
        {
            try
            {
                var parameter = await _wfManagementService.ClearPersistFlag(details.guid, details.forceClear, details.user);
                return new OkObjectResult(parameter);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetApprovalLogsByApId/{apId}")]
        [Authorize]
        public async Task<IActionResult> GetApprovalLogsByApId(int apId, int? approvalType = null)
        {
            try
            {
                var approvalLogsList = await _approvalManagementService.GetApprovalLogsByApId(apId, approvalType);
                return new OkObjectResult(approvalLogsList);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetWorkflowTimestamp/{idWfTimestamp}")]
        [Authorize]
        public async Task<IActionResult> GetWorkflowTimestamp(int idWfTimestamp)
        {
            try
            {
                var wfTimestamp = await _wfManagementService.GetWorkflowTimestamp(idWfTimestamp);
                return new OkObjectResult(wfTimestamp);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetUsersForApprovalWithValues/{apId}")]
        [Authorize]
        public async Task<IActionResult> GetUsersForApprovalWithValues(int apId)
        {
            try
            {
                var appDetail = await _wfManagementService.GetActivityApprovalDetails(apId);
                var users = await _wfManagementService.GetUsersForApprovalWithValues(appDetail);
                return new OkObjectResult(users);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("ResumeIdleWorkflow/{guid}")]
        [Authorize]
        public async Task<IActionResult> ResumeIdleWorkflow([FromBody]byte[] resumeValue, string guid)
        {
            try
            {
                if (resumeValue?.Length == 0)
                {
                    resumeValue = null;
                }
                var status = await _wfManagementService.ResumeIdleWorkflow(guid, resumeValue);
                return new OkObjectResult(status);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetActivityUsers/{id}")]
        [Authorize]
        public async Task<IActionResult> GetActivityUsers(int id)
        {
            try
            {
                var appDetail = await _wfManagementService.GetActivityApprovalDetails(id);
                var users = await _wfManagementService.GetUsersApprovalFromActivity(appDetail);
                return new OkObjectResult(users);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetUserById/{id}")]
        [Authorize]
        public async Task<IActionResult> GetUserById(int id)
        {
            try
            {
                var user = await _userManagementService.GetUserById(id);
                return new OkObjectResult(user);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("CreateOrGetUser")]
        [Authorize]
        public async Task<IActionResult> CreateOrGetUser([FromBody] string fullUsername)
        {
            try
            {
                var userId = await _userManagementService.CreateOrGetUser(fullUsername);
                return new OkObjectResult(userId);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("CreateOrGetUserExternal")]
        [Authorize]
        public async Task<IActionResult> CreateOrGetExternalUser([FromBody] (GroupChildDto user, int tenantId) info)
        {
            try
            {
                var userId = await _userManagementService.CreateOrGetExternalUserAsync(info.user, info.tenantId);
                return new OkObjectResult(userId);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpGet]
        [Route("GetRoleById/{id}")]
        [Authorize]
        public async Task<IActionResult> GetRoleById(int id)
        {
            try
            {
                var response = await _rolesManagementService.GetRoleById(id);
                return new OkObjectResult(response);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }

        [HttpPost]
        [Route("GetAllInboxInformation")]
        [Authorize]
        public async Task<IActionResult> GetAllInboxInformation([FromBody] InboxRequestModel model)
        {
            try
            {
                var response = await _approvalManagementService.GetAllInboxInformation(model);
                return new OkObjectResult(response);
            }
            catch (Exception exc)
            {
                throw new FlowsterException(exc.Message, exc);
            }
        }
    }
}
