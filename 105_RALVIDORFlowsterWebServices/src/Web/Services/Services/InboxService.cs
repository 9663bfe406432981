/*
 * Forwards the web front end's inbox, approval, voting, workflow-parameter and user requests to a
 * REST API under "api/Inbox", using the GetAsync, PostAsync and DeleteAsync helpers inherited from
 * HttpClientService. Each method builds a route, awaits one HTTP call and returns the deserialized
 * result. Scalar inputs go into path segments or the query string, and composite inputs are posted
 * as a body such as a tuple or view model. Failures are caught, their message is written to the
 * console, and the caller gets a fallback value: an empty collection, a new object, null, false or
 * -1, depending on the method. GetUsersForApprovalWithValues is the one method that passes its
 * exception on to the caller.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Services.Services;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;

namespace Web.Services.Services
{
    /// <summary>
    /// A stateless pass-through to the inbox API; apart from what the base class holds, it keeps no
    /// data between calls, so methods can be called in any order.
    /// </summary>
    public class InboxService : HttpClientService, IInboxService
    {
        /// <summary>
        /// The app settings come from the HttpContext that is current when the instance is built.
        /// An instance therefore carries the settings of the request that created it, and it needs
        /// a context to be available at construction.
        /// </summary>
        public InboxService(HttpClient httpClient, IHttpContextAccessor contextAccessor)
            : base(httpClient, contextAccessor.HttpContext.GetAppSettings()) { }

        public async Task<List<ApprovalDetailsDto>> GetTimestampsApproval(int id)
        {
            var route = $"api/Inbox/GetTimestampsApproval/{id}";

            // The empty list is the fallback. If GetAsync throws, the catch leaves it in place, so
            // callers get an empty list rather than null for a failed call.
            var response = new List<ApprovalDetailsDto>();
            try
            {
                response = await GetAsync<List<ApprovalDetailsDto>>(route, null, false);
            }
            catch (Exception ex)
            {
                // The error is only printed to the console. To the caller, a failed request looks
                // the same as a server reply with no items.
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<List<WorkflowStartParametersDto>> GetTimestampsRunning(int userID)
        {
            var route = $"api/Inbox/GetTimestampsRunning/{userID}";

            // Same pattern as GetTimestampsApproval: the route ends in a user id, and an empty
            // list is returned when the call fails.
            var response = new List<WorkflowStartParametersDto>();
            try
            {
                response = await GetAsync<List<WorkflowStartParametersDto>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<List<Workflow>> GetWaitingForMoreInputParameters(string username, int userID)
        {
            var route = $"api/Inbox/GetWaitingForMoreInputParameters";

            var response = new List<Workflow>();
            try
            {
                // The body is a single KeyValuePair with the username as key and the user id as
                // value, not a view model. The server side must accept that shape.
                response = await PostAsync<List<Workflow>>(route, new KeyValuePair<string, int>(username, userID), false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<Workflow> GetWaitingForMoreInputParameter(string username, int userID, string guid)
        {
            // The guid travels in the query string, while username and user id go in the body as a
            // KeyValuePair. For a guid of "abc" the route becomes
            // "api/Inbox/GetWaitingForMoreInputParameter?guid=abc".
            var route = $"api/Inbox/GetWaitingForMoreInputParameter?guid={guid}";

            // On failure, callers get a default-constructed Workflow, not null, so a null check
            // alone cannot detect an error.
            var response = new Workflow();
            try
            {
                response = await PostAsync<Workflow>(route, new KeyValuePair<string, int>(username, userID), false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<Dictionary<bool, List<ApprovalActivity>>> GetTimestampsApprovalFromActivity(int userID)
        {
            var route = $"api/Inbox/GetTimestampsApprovalFromActivity/{userID}";

            // Because the key is bool, the result holds at most two lists, one under true and one
            // under false. It is empty when the call fails.
            var response = new Dictionary<bool, List<ApprovalActivity>>();
            try
            {
                response = await GetAsync<Dictionary<bool, List<ApprovalActivity>>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<Dictionary<bool, List<Tuple<ActivityApprovalDetailDto, Workflow>>>>
            GetTimestampsApprovalWithValues(int userID)
        {
            var route = $"api/Inbox/GetTimestampsApprovalWithValues/{userID}";

            // Each entry pairs an approval detail with its Workflow in a Tuple. As in the other
            // dictionary method, the bool key splits the results into at most two groups.
            var response = new Dictionary<bool, List<Tuple<ActivityApprovalDetailDto, Workflow>>>();
            try
            {
                response = await GetAsync<Dictionary<bool, List<Tuple<ActivityApprovalDetailDto, Workflow>>>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<List<Workflow>> GetSpecialPersistedWorkflowsForStartedByUser(int userID, Workflow.WorkflowType approval, string wfGuid = null)
        {
            var route = $"api/Inbox/GetSpecialPersistedWorkflowsForStartedByUser";

            var response = new List<Workflow>();
            try
            {
                // The three inputs are posted as one System.Tuple. When wfGuid is omitted it
                // defaults to null and is sent as the tuple's third item.
                response = await PostAsync<List<Workflow>>(route, new Tuple<int, Workflow.WorkflowType, string>(userID, approval, wfGuid), false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<List<WorkflowReportingDto>> GetWfStatisticsPersistance(int iPageSize, int iPage,
            bool bShowApproval, bool bShowApprovalActivity, bool refreshRequired, DateTime? workflowStartFilter, DateTime? workflowEndFilter,
            string userFilter, string domain, string workflowFilter, WorkflowStateEnum? status, ReportingSortColumnEnum dashboardSortColumn, string trackingValue)
        {
            var route = $"api/Inbox/GetWfStatisticsPersistance";

            var response = new List<WorkflowReportingDto>();
            try
            {
                // The long parameter list is packed one-to-one into WorkflowStatisticsFilterVM and
                // sent as the POST body. For example, iPageSize and iPage become PageSize and
                // Page, and the nullable date and status filters are passed as given.
                response = await PostAsync<List<WorkflowReportingDto>>(route, new WorkflowStatisticsFilterVM()
                {
                    PageSize = iPageSize,
                    Page = iPage,
                    ShowApproval = bShowApproval,
                    ShowApprovalActivity = bShowApprovalActivity,
                    RefreshRequired = refreshRequired,
                    WorkflowStartFilter = workflowStartFilter,
                    WorkflowEndFilter = workflowEndFilter,
                    UserFilter = userFilter,
                    Domain = domain,
                    WorkflowFilter = workflowFilter,
                    Status = status,
                    DashboardSortColumn = dashboardSortColumn,
                    TrackingValue = trackingValue
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<byte[]> GetLogoForTenant()
        {
            var route = $"api/Inbox/GetLogoForTenant";

            // Unlike the list methods, this one has no preset fallback. It returns the bytes
            // directly on success.
            try
            {
                return await GetAsync<byte[]>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // A failed call yields null, not an empty array, so callers must check for null before
            // using the logo bytes.
            return null;
        }

        public async Task<bool> VoteUser(int idGroupChild, int idDetails, string vote, string comment)
        {
            var route = $"api/Inbox/VoteUser";

            try
            {
                // The default is set before parsing; the parse result below decides what is
                // actually sent.
                VoteTypeEnum voteEnum = VoteTypeEnum.no;
                // TryParse matches enum member names case-sensitively and also accepts numeric
                // strings. Its success flag is not checked, and when parsing fails the out value
                // is the enum's zero value.
                Enum.TryParse<VoteTypeEnum>(vote, out voteEnum);

                // The server's bool reply is returned directly. False can therefore mean either a
                // rejected vote or a failed request, since the catch also ends in false.
                return await PostAsync<bool>(route, new UserVoteDetailsVM()
                {
                    IdGroupChild = idGroupChild,
                    IdDetails = idDetails,
                    Vote = voteEnum,
                    comment = comment,
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        public async Task<bool> DeleteApprovalLogByApId(int idApprovalLog, int type)
        {
            // Both identifiers go in the path and the call uses the DELETE verb. For idApprovalLog
            // 7 and type 2 the route is "api/Inbox/DeleteApprovalLogByApId/7/2".
            var route = $"api/Inbox/DeleteApprovalLogByApId/{idApprovalLog}/{type}";

            try
            {
                return await DeleteAsync<bool>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        public async Task<bool> VoteUserForApprovalFromActivity(int idGroupChild, int idApprovalDetails, string vote, string comment)
        {
            var route = $"api/Inbox/VoteUserForApprovalFromActivity";

            try
            {
                // The vote string is parsed the same way as in VoteUser. The two methods differ
                // only in their route and in the approval-details id being placed in IdDetails.
                VoteTypeEnum voteEnum = VoteTypeEnum.no;
                Enum.TryParse<VoteTypeEnum>(vote, out voteEnum);

                return await PostAsync<bool>(route, new UserVoteDetailsVM()
                {
                    IdGroupChild = idGroupChild,
                    IdDetails = idApprovalDetails,
                    Vote = voteEnum,
                    comment = comment
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        public async Task<bool> VoteApprovalWithValuesForIdleWorkflow(int idApprovalDetails, int userId, bool vote, string comment, byte[] value)
        {
            var route = $"api/Inbox/VoteApprovalWithValuesForIdleWorkflow";

            try
            {
                // Here the vote arrives as a bool and is mapped straight to yes or no, so no
                // string parsing is involved. The user id is carried in IdGroupChild, and the raw
                // byte payload rides along in Value.
                return await PostAsync<bool>(route, new UserVoteDetailsVM()
                {
                    IdGroupChild = userId,
                    IdDetails = idApprovalDetails,
                    Vote = vote ? VoteTypeEnum.yes : VoteTypeEnum.no,
                    comment = comment,
                    Value = value
                }, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        public async Task<bool> StopApproval(int id)
        {
            var route = $"api/Inbox/StopApproval/{id}";

            try
            {
                // A GET is used to trigger the stop. The caller receives the server's bool, or
                // false if the request throws.
                return await GetAsync<bool>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        public async Task<bool> StopApprovalFromActivity(int id)
        {
            // Same as StopApproval except for the route. It is used for approvals that come from
            // an activity.
            var route = $"api/Inbox/StopApprovalFromActivity/{id}";

            try
            {
                return await GetAsync<bool>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }
        public async Task<bool> StopRunning(String guid)
        {
            // The guid becomes a path segment exactly as given. A route is built even if the guid
            // is null or empty, and a null guid produces "api/Inbox/StopRunning/".
            var route = $"api/Inbox/StopRunning/{guid}";
            try
            {
                return await GetAsync<bool>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        public async Task<bool> DeletePending(int id)
        {
            var route = $"api/Inbox/DeletePending/{id}";

            try
            {
                // Also issued as a GET, even though it deletes. A false result does not tell a
                // refused delete apart from a failed request.
                return await GetAsync<bool>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        public async Task<Workflow> GetTimestampsApprovalWithValuesByGuid(string guid)
        {
            var route = $"api/Inbox/GetTimestampsApprovalWithValuesByGuid/{guid}";

            // A new Workflow is the fallback object when the call fails, which matches
            // GetWaitingForMoreInputParameter.
            var response = new Workflow();
            try
            {
                response = await GetAsync<Workflow>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<List<WorkflowParameterDto>> GetParametersFromDB(int idWfTimestamp, bool skipDataSources = false, int groupId = -1, bool includeOnlyConfigs = false)
        {
            // Every argument, defaults included, becomes a path segment, and the bools are written
            // in C#'s "True"/"False" form. Calling with only 12 gives
            // "api/Inbox/GetParametersFromDB/12/False/-1/False".
            var route = $"api/Inbox/GetParametersFromDB/{idWfTimestamp}/{skipDataSources}/{groupId}/{includeOnlyConfigs}";

            var response = new List<WorkflowParameterDto>();
            try
            {
                response = await GetAsync<List<WorkflowParameterDto>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<List<WorkflowParameterDto>> GetOutParametersFromDB(int idWfTimestamp)
        {
            // Returns the output parameters for the timestamp in a separate call. The fallback is
            // again an empty list.
            var route = $"api/Inbox/GetOutParametersFromDB/{idWfTimestamp}";

            var response = new List<WorkflowParameterDto>();
            try
            {
                response = await GetAsync<List<WorkflowParameterDto>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<WorkflowParameterDto> GetParametersFromDBForId(int idWfTimestamp, int id)
        {
            // The timestamp id is a path segment, while the parameter id goes in the query string,
            // for example "GetParametersFromDBForId/5?id=9".
            var route = $"api/Inbox/GetParametersFromDBForId/{idWfTimestamp}?id={id}";

            var response = new WorkflowParameterDto();
            try
            {
                response = await GetAsync<WorkflowParameterDto>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<List<WorkflowParameterDto>> GetParametersFromDBWithGlobalVar(int idWfTimestamp)
        {
            // The variant that includes global variables. The route and fallback follow the same
            // pattern as GetOutParametersFromDB.
            var route = $"api/Inbox/GetParametersFromDBWithGlobalVar/{idWfTimestamp}";

            var response = new List<WorkflowParameterDto>();
            try
            {
                response = await GetAsync<List<WorkflowParameterDto>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }
        public async Task<List<WorkflowParameterDto>> GetParametersFromDBWithGlobalVarForParGroup(int idWfTimestamp, int? paramGrpId)
        {
            var route = $"api/Inbox/GetParametersFromDBWithGlobalVarForParGroup";

            var response = new List<WorkflowParameterDto>();
            try
            {
                // The two values are posted as a ValueTuple. paramGrpId may be null, and it is
                // sent as null rather than left out.
                response = await PostAsync<List<WorkflowParameterDto>>(route, (idWfTimestamp, paramGrpId), false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<List<WorkflowParameterGroupDto>> GetWFParameterGroups(int idWfTimestamp, bool showIcon = false)
        {
            // showIcon becomes a path segment as "True" or "False", just like the bools in
            // GetParametersFromDB.
            var route = $"api/Inbox/GetWFParameterGroups/{idWfTimestamp}/{showIcon}";

            var response = new List<WorkflowParameterGroupDto>();
            try
            {
                response = await GetAsync<List<WorkflowParameterGroupDto>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<WorkflowParameterGroupDto> GetWFParameterGroupsWithName(int idWfTimestamp, string name = null)
        {
            // A null name interpolates as an empty string, so the default call sends "?name=" with
            // no value. The name is placed in the URL without any encoding step in this method.
            var route = $"api/Inbox/GetWFParameterGroupsWithName/{idWfTimestamp}?name={name}";

            var response = new WorkflowParameterGroupDto();
            try
            {
                response = await GetAsync<WorkflowParameterGroupDto>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<bool> ClearPersistFlag(string wfguid, bool all = false, string username = "")
        {
            // All three inputs go in the body as a ValueTuple. With the defaults, all is false and
            // username is the empty string.
            var route = $"api/Inbox/ClearPersistFlag";

            try
            {
                return await PostAsync<bool>(route, (wfguid, all, username), false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        public async Task<List<ApprovalLogDto>> GetApprovalLogsByApId(int apId, int? approvalType = null)
        {
            // A null approvalType also becomes an empty value. For apId 3 with no type, the route
            // is "api/Inbox/GetApprovalLogsByApId/3?approvalType=".
            var route = $"api/Inbox/GetApprovalLogsByApId/{apId}?approvalType={approvalType}";

            var response = new List<ApprovalLogDto>();
            try
            {
                response = await GetAsync<List<ApprovalLogDto>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<WorkflowTimestampDto> GetWorkflowTimestamp(int idWfTimestamp)
        {
            var route = $"api/Inbox/GetWorkflowTimestamp/{idWfTimestamp}";

            // Callers get an empty WorkflowTimestampDto on failure, so they cannot treat a
            // non-null result as proof of success.
            var response = new WorkflowTimestampDto();
            try
            {
                response = await GetAsync<WorkflowTimestampDto>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<(List<string>, bool)> GetUsersForApprovalWithValues(int apId)
        {
            var route = $"api/Inbox/GetUsersForApprovalWithValues/{apId}";

            try
            {
                // The reply is deserialized into a ValueTuple holding a list of strings and a
                // flag. This method supplies no fallback value.
                return await GetAsync<(List<string>, bool)>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                //We need the exception to update correctly the UI !!!
                throw ex;
            }
        }

        public async Task<bool> ResumeIdleWorkflow(string guid, byte[] serialized)
        {
            var route = $"api/Inbox/ResumeIdleWorkflow/{guid}";

            try
            {
                // A null payload is swapped for an empty string, so the POST always carries a
                // body. Otherwise the byte array is sent as it is.
                if (serialized == null)
                {
                    return await PostAsync<bool>(route, "", false);
                }
                else
                {
                    return await PostAsync<bool>(route, serialized, false);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        public async Task<List<GroupChildDto>> GetActivityUsers(int id)
        {
            var route = $"api/Inbox/GetActivityUsers/{id}";

            var response = new List<GroupChildDto>();
            try
            {
                response = await GetAsync<List<GroupChildDto>>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<GroupChildDto> GetUserById(int idGroupChild)
        {
            var route = $"api/Inbox/GetUserById/{idGroupChild}";

            var response = new GroupChildDto();
            try
            {
                response = await GetAsync<GroupChildDto>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<int> CreateOrGetUser(string fullUsername)
        {
            var route = $"api/Inbox/CreateOrGetUser";

            // -1 is the value returned when the request fails. A server reply of -1 would look the
            // same to the caller.
            int response = -1;
            try
            {
                // This call and the ones after it omit the third argument that the earlier calls
                // pass as false, so the base helper's default applies to them.
                response = await PostAsync<int>(route, fullUsername);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<int> CreateOrGetExternalUserAsync(GroupChildDto groupChild, int tenantId = 0)
        {
            var route = $"api/Inbox/CreateOrGetUserExternal";

            int response = -1;
            try
            {
                // The user DTO and tenant id are posted together as a ValueTuple. tenantId
                // defaults to 0 when it is not given.
                var info = (groupChild, tenantId);
                response = await PostAsync<int>(route, info);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<List<ParameterLogVM>> GetDisplayValues(string wfGuid, bool initialValues = false)
        {
            // The flag goes in the query string while the workflow guid is posted as a plain
            // string body, for example "GetDisplayValues?initialValues=False".
            var route = $"api/Inbox/GetDisplayValues?initialValues={initialValues}";
            var response = new List<ParameterLogVM>();
            try
            {
                response = await PostAsync<List<ParameterLogVM>>(route, wfGuid);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }

        public async Task<WorkflowStartParametersDto> GetRunningWfStartParameters(string wfGuid)
        {
            // String concatenation gives the same route as interpolation would; the guid is
            // appended as the final path segment.
            var route = $"api/Inbox/GetRunningWfStartParameters/" + wfGuid;

            try
            {
                return await GetAsync<WorkflowStartParametersDto>(route, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // Null is the failure result here, unlike the methods above that fall back to a new
            // object.
            return null;
        }

        public async Task<ApprovalActivity> GetTimestampsApprovalFromActivityByGuid(string wfGuid)
        {
            var route = $"api/Inbox/GetTimestampsApprovalFromActivityByGuid";

            try
            {
                // The guid is posted as the request body rather than placed in the route. The
                // method returns null if the request fails.
                return await PostAsync<ApprovalActivity>(route, wfGuid);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;
        }

        public async Task<bool> AddInitialDisplayValuesFromASpecificWorkflow(string sourceGuid, string targetGuid)
        {
            var route = $"api/Inbox/AddInitialDisplayValuesFromASpecificWorkflow";
            try
            {
                // The source and target guids are sent as an ordered pair. Swapping the arguments
                // changes which workflow's display values are copied into which.
                var workflowInfo = (sourceGuid, targetGuid);
                return await PostAsync<bool>(route, workflowInfo);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Method to retrieve all the inbox information in one single endpoint
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<InboxResponseModel> GetAllInboxInformation(InboxRequestModel model)
        {
            var route = $"api/Inbox/GetAllInboxInformation";
            try
            {
                // The request model is posted unchanged. On any failure the method returns null,
                // not an empty response model, so callers must check for null.
                return await PostAsync<InboxResponseModel>(route, model);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;
        }
    }
}
