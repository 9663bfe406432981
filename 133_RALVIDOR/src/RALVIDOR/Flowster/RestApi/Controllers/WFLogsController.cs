/*
 * Serves the authorized HTTP API under api/WFLogs for workflow outputs, status, history, per-user
 * categories with their timestamps and parameters, and switches for agent and workflow logging.
 * Every action hands its work to one or more injected services and returns the result as 200, or
 * 404 for an empty or denied result. Any exception raised inside an action's try block is rethrown
 * as FlowsterException with the original kept as the inner exception. Actions that need the
 * caller's identity read it from the "Domain" and "UserName" request headers, decoding the user
 * name with GlobalData.Instance.DecodeUser.
 */
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.CustomResponses;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    /// <summary>
    /// The [controller] token drops the "Controller" suffix, so the base route is api/WFLogs, and
    /// [Authorize] requires an authenticated caller for every action below.
    /// </summary>
    [Route("api/[controller]")]
    [Authorize]
    public class WFLogsController : Controller
    {

        private IWFManagementService _wfManagementService;
        private IUserManagementService _userManagementService;
        private IReportingManagementService _reportingManagementService;
        private IParametersManagementService _parametersManagementService;
        private ILoggingService _loggingService;

        /// <summary>
        /// The dependency injection container supplies all five services, which are stored as given
        /// and shared by the actions.
        /// </summary>
        public WFLogsController(
            IWFManagementService wfManagementService,
            IUserManagementService userManagementService,
            IReportingManagementService reportingManagementService,
            IParametersManagementService parametersManagementService,
            ILoggingService loggingService
            )
        {
            _wfManagementService = wfManagementService;
            _userManagementService = userManagementService;
            _reportingManagementService = reportingManagementService;
            _parametersManagementService = parametersManagementService;
            _loggingService = loggingService;
        }


        [HttpGet]
        [Route("GetWorkflowOutput/{wfGuid}")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetWorkflowOutput(string wfGuid)
        {
            // Starts as an empty list, so the response is [] when there are no outputs or
            // deserialization yields null.
            var outArgsList = new List<OutputArgumentDto>();
            try
            {
                var outputs = await _wfManagementService.GetWorkflowOutputs(wfGuid);
                if (outputs != null)
                {
                    // The stored output text is read as a list of name/value pairs. Each pair
                    // becomes an OutputArgumentDto holding the name, the value and the full name
                    // of the value's runtime type, or "" when the value is null.
                    var deserializedObj = Serialization.DeserializeObject<List<KeyValuePair<string, object>>>(outputs);
                    if (deserializedObj != null) outArgsList = deserializedObj.Select(item => new OutputArgumentDto(item.Key, item.Value, item.Value != null ? item.Value.GetType().FullName : "")).ToList();
                }
            }
            catch (Exception e)
            {
                // The empty-list path never reaches this catch; only failures from the service or
                // from deserialization are wrapped here.
                throw new FlowsterException(e.Message, e);
            }
            return new OkObjectResult(outArgsList);
        }

        [HttpGet]
        [Route("GetWorkflowStatus/{wfGuid}")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetWorkflowExecutionStatus(string wfGuid)
        {
            string status;
            try
            {
                status = await _wfManagementService.GetWorkflowStatus(wfGuid);
                // A null, empty or whitespace-only status leaves the action as a 404 from inside
                // the try, not as an exception.
                if (String.IsNullOrWhiteSpace(status)) { return NotFound("No status found for the specified worlflow guid"); }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
            return new OkObjectResult(status);
        }

        [HttpGet("Categories")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetWorkflowCategories()
        {
            // Headers are matched by exact key. When a header is missing, FirstOrDefault returns a
            // default pair, so the value is empty rather than an exception being raised.
            var userDomain = HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "Domain").Value;
            var userName =
            GlobalData.Instance.DecodeUser(HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "UserName").Value);
            var result = new List<Dictionary<string, object>>();
            try
            {
                var user = await _userManagementService.GetUserForSamAccountAsync(userName, userDomain);
                var isAdmin = await _userManagementService.IsUserAdminInGroupsAsync(userDomain + "\\" + userName);
                // If the account lookup returns null, reading user.Identifier throws here, and the
                // catch below turns that into a FlowsterException.
                var categories = await _userManagementService.GetCategoriesForUserAsync(user.Identifier, user.Domain, isAdmin, user?.Id);
                foreach (var wfC in categories)
                {
                    // Each category becomes a dictionary with fixed keys, so clients read fields
                    // by name. Icon bytes are sent as Base64, for example {1, 2, 3} becomes
                    // "AQID", with "" when there is no icon.
                    var part = new Dictionary<string, object>()
                    { { "Name", wfC.Name },
                    { "Description",wfC.Description},
                    { "IdCategory", wfC.IdCategory},
                    { "OrderIndex", wfC.OrderIndex}
                    };
                    string s = wfC.Icon == null ? "" : Convert.ToBase64String(wfC.Icon);
                    part.Add("Icon", s);
                    // There is one service call per category and one parameters call per
                    // timestamp. With 3 categories of 4 timestamps each, that is 3 timestamp calls
                    // and 12 parameter calls.
                    var timestampData = await _userManagementService.GetTimestampsForCategAsync(wfC.IdCategory, user.Id, user.Identifier, user.Domain);
                    var timestampsList = new List<Dictionary<string, object>>();
                    foreach (var timestamp in timestampData)
                    {
                        // Calling ToString on Filename and Description throws if either is null,
                        // which aborts the whole response through the catch. The display name is
                        // read three Parent levels above the timestamp.
                        var tmStamp = new Dictionary<string, object>()
                        {
                            { "ID", timestamp.Id.ToString() },
                            { "Filename", timestamp.Filename.ToString() },
                            { "Description", timestamp.Description.ToString() },
                            { "WorkflowsDisplayName",  timestamp.Parent.Parent.Parent.WorkflowsDisplayName}
                        };
                        var parameters = await _parametersManagementService.GetWorkflowParametersWithGlobalVar(timestamp.Id);
                        // The key is built from the file name, so a timestamp with Filename
                        // "Invoice" gets its parameters under "Invoice_Parameters".
                        tmStamp.Add(timestamp.Filename + "_Parameters", parameters);
                        timestampsList.Add(tmStamp);
                    }
                    part.Add("Timestamps", timestampsList);


                    result.Add(part);
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
            return new OkObjectResult(result);
        }


        [HttpGet]
        [Route("Timestamp/{categoryId}")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetTimestamp(int categoryId)
        {
            var userDomain = HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "Domain").Value;
            var userName =
                GlobalData.Instance.DecodeUser(HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "UserName").Value);
            // This is the same per-user lookup as in the category listing, but for one category id
            // and without its parameters.
            var timestamp = new List<WorkflowTimestampDto>();
            try
            {
                var user = await _userManagementService.GetUserForSamAccountAsync(userName, userDomain);
                timestamp = await _userManagementService.GetTimestampsForCategAsync(categoryId, user.Id, user.Identifier, user.Domain);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
            // This check sits after the try block, so an empty list gives a 404 instead of a
            // FlowsterException.
            if (timestamp.Count == 0)
            {
                return NotFound("No timestamp could be found for the desired category id");
            }
            return new OkObjectResult(timestamp);
        }


        [HttpGet("GetWfHistory/{id}")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetWfHistory(int id)
        {
            // The id comes from the route; a value that cannot bind to int leaves ModelState
            // invalid, and the action answers 400 before any service call.
            if (!ModelState.IsValid)
            {
                return new BadRequestObjectResult(ModelState);
            }
            try
            {
                string username = GlobalData.Instance.DecodeUser(HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "UserName").Value);
                string domain = HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "Domain").Value;

                // Requests that GlobalData.IsFromPortal recognises skip the per-user rights check.
                // All other requests must pass HasRightsOnDisplayName for this id.
                bool isFromPortal = GlobalData.IsFromPortal(HttpContext.Request.Headers);

                bool access = isFromPortal;
                if (!access)
                    access = await _wfManagementService.HasRightsOnDisplayName(id, username, domain);
                if (access)
                {
                    var result = await _wfManagementService.GetWfHistory(id);
                    return new OkObjectResult(result);
                }
                // Denied access is reported as 404 with an ErrorResponse body, not as 403.
                return StatusCode(404, new ErrorResponse<string>("User has no rights for the selected workflow"));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The endpoint comes from the request body as a single JSON string and is passed to the
        /// logging service unchanged.
        /// </summary>
        [HttpPost]
        [Route("GetAgentLoggingInfo")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetAgentLoggingInfo([FromBody] string endpoint)
        {
            try
            {
                var info = await _loggingService.GetAgentLoggingInfo(endpoint);
                return new OkObjectResult(info);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("SetAgentLoggingInfo")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> SetAgentLoggingInfo([FromBody] (string id, string endpoint, bool enabled) data)
        {
            try
            {
                var info = await _loggingService.SetAgentLoggingInfo(data.id, data.endpoint, data.enabled);
                return new OkObjectResult(info);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("EnableLoggingSelected")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> EnableLoggingSelected([FromBody] List<int> selected_ids)
        {
            try
            {
                var info = await _loggingService.EnableLoggingSelected(selected_ids);
                return new OkObjectResult(info);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("DisableLoggingSelected")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> DisableLoggingSelected([FromBody] List<int> selected_ids)
        {
            try
            {
                var info = await _loggingService.DisableLoggingSelected(selected_ids);
                return new OkObjectResult(info);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// This action takes no body and applies to every workflow through a single logging-service
        /// call.
        /// </summary>
        [HttpPost]
        [Route("EnableAllWorkflowsLogging")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> EnableAllWorkflowsLogging()
        {
            try
            {
                var info = await _loggingService.EnableAllWorkflowsLogging();
                return new OkObjectResult(info);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// This mirrors the enable-all action, calling the logging service's disable counterpart
        /// and returning its result.
        /// </summary>
        [HttpPost]
        [Route("DisableAllWorkflowsLogging")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> DisableAllWorkflowsLogging()
        {
            try
            {
                var info = await _loggingService.DisableAllWorkflowsLogging();
                return new OkObjectResult(info);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

    }
}
