/*
 * Exposes an ASP.NET Core controller under the WfOperations route with POST endpoints that start
 * workflow tasks, read workflow parameters, stop approvals, stop scheduled or running work, and
 * switch workflow timestamps on or off. StartTask and GetParameters read user identity fields from
 * the JSON request body. They reject the request if any identity field is missing, then pass a
 * WorkflowDataVM built from query values to the workflow management service. Four endpoints write
 * the service's status-code and payload pair through a JSON formatter that the constructor builds
 * once. StopApproval and EditWorkflowStatus wrap any exception in FlowsterException.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    [Route("WfOperations")]
    [Authorize]
    [SwaggerTag("Deprecated")]
    public class WFOperationsControllerDeprecated : Controller
    {
        private IApprovalManagementService _approvalManagementService;
        private IWFManagementService _wfManagementService;
        /// <summary>
        /// Shared by the endpoints that return service tuples, so their payloads serialize with the
        /// same settings.
        /// </summary>
        private JsonOutputFormatter _defaultFormatter;

        public WFOperationsControllerDeprecated(IApprovalManagementService approvalManagementService, IWFManagementService wfManagementService)
        {
            _approvalManagementService = approvalManagementService;
            _wfManagementService = wfManagementService;

            var jsonSerializerSettings = JsonSerializerSettingsProvider.CreateSerializerSettings();
            // Replaces the camel-case resolver from the MVC default settings, so property names
            // are written exactly as declared in C#.
            jsonSerializerSettings.ContractResolver = new DefaultContractResolver();
            _defaultFormatter = new JsonOutputFormatter(jsonSerializerSettings, System.Buffers.ArrayPool<char>.Shared);
        }

        [HttpPost]
        [Route("StartTask")]
        [DefaultFlowsterHeaders(excludeAuthorization: true, excludeCors: true, excludeAccessTokenKey: true)]
        public async Task<IActionResult> StartTask(int? ID = null, int? WorkflowID = null, string Comments = null, string schedule_time = null
            , string executionAgent = null, string linuxExecutionGroup = null, string wfDisplayName = null, string wfCategory = null
            , bool? fallback = null)
        {
            // Every argument is optional, so the model is only invalid when a value fails to bind,
            // for example ID=abc, which returns 400 before the body is read.
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            // These only keep the empty string until the body lookups below, which set them to
            // null when a key is absent.
            string clientHash = string.Empty;
            string userDomain = string.Empty;
            string userName = string.Empty;
            string startedBy = string.Empty;

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            using (var bodyStream = new System.IO.MemoryStream())
            {
                await Request.Body.CopyToAsync(bodyStream);

                bodyStream.Seek(0, System.IO.SeekOrigin.Begin);
                string bodyText = Encoding.Default.GetString(bodyStream.ToArray());
                // Values are typed object, so a nested "parameters" object comes back as a JSON
                // object rather than a string.
                Dictionary<string, object> authentication = JsonConvert.DeserializeObject<Dictionary<string, object>>(bodyText);

                // Keys match without regard to case, so "UserName" and "username" both work. When
                // a key is absent, FirstOrDefault yields a default pair whose Value is null.
                userName = authentication.FirstOrDefault(x => x.Key.ToLower() == "username").Value?.ToString();
                userDomain = authentication.FirstOrDefault(x => x.Key.ToLower() == "userdomain").Value?.ToString();
                clientHash = authentication.FirstOrDefault(x => x.Key.ToLower() == "clienthash").Value?.ToString();
                // startedBy is read but is not part of the required-field check below.
                startedBy = authentication.FirstOrDefault(x => x.Key.ToLower() == "startedby").Value?.ToString();

                // An explicit null for "parameters" gives an empty dictionary. Otherwise the
                // nested object's JSON text is parsed again into a dictionary. If the key is
                // absent, the empty dictionary created above is kept.
                if (authentication.Any(x => x.Key.ToLower() == "parameters"))
                {
                    if (authentication.First(x => x.Key.ToLower() == "parameters").Value == null)
                    {
                        parameters = new Dictionary<string, object>();
                    }
                    else
                        parameters = JsonConvert.DeserializeObject<Dictionary<string, object>>(authentication.First(x => x.Key.ToLower() == "parameters").Value?.ToString());
                }

                // Responds 401 when username, userdomain or clienthash is missing from the body.
                if (userName == null || userDomain == null || clientHash == null || parameters == null)
                {
                    return Unauthorized("Request body was incorrect. The given key was not present in the dictionary.");
                }
            }

            // Query values map onto the view model, with ID becoming TimestampId and WorkflowID
            // becoming WorkflowId.
            WorkflowDataVM wfDataVM = new WorkflowDataVM
            {
                Comments = Comments,
                ExecutionAgent = executionAgent,
                LinuxExecutionGroup = linuxExecutionGroup,
                ScheduleTime = schedule_time,
                StartedBy = startedBy,
                ScheduledFallback = fallback,
                TimestampId = ID,
                WorkflowId = WorkflowID,
                WfCategory = wfCategory,
                WfDisplayName = wfDisplayName,
                Parameters = parameters,
            };

            // The user name and domain from the body go to the service separately from the view
            // model. clientHash is used only in the presence check above.
            var result = await _wfManagementService.StartTaskAsync(wfDataVM, userName, userDomain, false, false);

            // Item1 becomes the HTTP status and Item2 the body. The custom formatter is added to
            // this result so the payload uses the property naming set in the constructor.
            ObjectResult okRes = StatusCode(result.Item1, result.Item2);
            okRes.Formatters.Add(_defaultFormatter);
            return okRes;
        }

        [HttpPost]
        [Route("GetParameters")]
        [DefaultFlowsterHeaders(excludeAuthorization: true, excludeCors: true, excludeAccessTokenKey: true)]
        public async Task<IActionResult> GetParameters(int? ID = null, int? WorkflowID = null, string wfDisplayName = null, string wfCategory = null)
        {
            string userDomain = "";
            string userName = "";

            using (var bodyStream = new System.IO.MemoryStream())
            {
                await Request.Body.CopyToAsync(bodyStream);

                bodyStream.Seek(0, System.IO.SeekOrigin.Begin);
                string bodyText = Encoding.Default.GetString(bodyStream.ToArray());
                // Values are typed string here, so the body is expected to be a flat object. This
                // endpoint reads no "parameters" or "startedby" keys.
                Dictionary<string, string> authentication = JsonConvert.DeserializeObject<Dictionary<string, string>>(bodyText);

                userName = authentication.FirstOrDefault(x => x.Key.ToLower() == "username").Value?.ToString();
                userDomain = authentication.FirstOrDefault(x => x.Key.ToLower() == "userdomain").Value?.ToString();
                string clientHash = authentication.FirstOrDefault(x => x.Key.ToLower() == "clienthash").Value?.ToString();

                // Uses the same 401 rule as StartTask. Unlike StartTask, this method does not
                // check ModelState first.
                if (userName == null || userDomain == null || clientHash == null)
                {
                    return Unauthorized("Request body was incorrect. The given key was not present in the dictionary.");
                }
            }

            // Only the lookup fields are set, which identify the workflow by timestamp id,
            // workflow id, display name or category.
            WorkflowDataVM wfData = new WorkflowDataVM();
            wfData.TimestampId = ID;
            wfData.WorkflowId = WorkflowID;
            wfData.WfDisplayName = wfDisplayName;
            wfData.WfCategory = wfCategory;

            var result = await _wfManagementService.GetParameters(wfData, userName, userDomain, false);

            ObjectResult okRes = StatusCode(result.Item1, result.Item2);
            okRes.Formatters.Add(_defaultFormatter);
            return okRes;
        }

        [HttpPost]
        [Route("StopApproval")]
        [DefaultFlowsterHeaders(excludeAuthorization: true, excludeCors: true, excludeAccessTokenKey: true)]
        public async Task<IActionResult> StopApproval(int ID)
        {
            try
            {
                bool success = await _approvalManagementService.StopApproval(ID);
                // Both outcomes return 200, so callers must tell success from failure by the
                // message text.
                if (success) return StatusCode(200, "Approval workflow has been stopped");
                return StatusCode(200, "Failed to stop the approval workflow");
            }
            catch (Exception e)
            {
                // Keeps the original message and carries the caught exception as the inner
                // exception.
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("StopScheduled")]
        [DefaultFlowsterHeaders(excludeAuthorization: true, excludeCors: true, excludeAccessTokenKey: true)]
        public async Task<IActionResult> StopScheduled(int ID)
        {
            // Passes the id straight to the service and relays its status and payload unchanged.
            var result = await _wfManagementService.StopScheduled(ID);

            ObjectResult okRes = StatusCode(result.Item1, result.Item2);
            okRes.Formatters.Add(_defaultFormatter);
            return okRes;
        }

        [HttpPost]
        [Route("StopRunning")]
        [DefaultFlowsterHeaders(excludeAuthorization: true, excludeCors: true, excludeAccessTokenKey: true)]
        public async Task<IActionResult> StopRunning(string GUID)
        {
            // The GUID string is passed through as received, without format checking here.
            var result = await _wfManagementService.StopRunning(GUID);

            ObjectResult okRes = StatusCode(result.Item1, result.Item2);
            okRes.Formatters.Add(_defaultFormatter);
            return okRes;
        }

        [HttpPost]
        [Route("EditWorkflowStatus")]
        [DefaultFlowsterHeaders(excludeAuthorization: true, excludeCors: true, excludeAccessTokenKey: true)]
        public async Task<IActionResult> EditWorkflowStatus(bool status, int? timestampId = null, int? workflowId = null)
        {
            try
            {
                bool result = false;
                // A timestampId takes precedence over workflowId. If neither is given, the
                // response body is false.
                if (timestampId != null)
                {
                    WorkflowTimestampDto timestamp = await _wfManagementService.GetWorkflowTimestamp((int)timestampId, true);
                    // If no timestamp is found for the id, result stays false.
                    if (timestamp != null)
                    {
                        result = await _wfManagementService.ChangeDefaultWorkflowTimestampDto(timestamp, status);
                    }
                }
                else
                if (workflowId != null)
                {
                    // Enabling affects only the latest timestamp. For timestamps with values 1, 3
                    // and 2, the one with 3 is chosen after ascending ordering and LastOrDefault.
                    if (status)
                    {
                        var timestamps = await _wfManagementService.GetWorkflowTimestampsByDisplayNameId((int)workflowId, false);
                        var lastTimestamp = timestamps.OrderBy(x => x.Timestamp).LastOrDefault();
                        if (lastTimestamp != null)
                        {
                            result = await _wfManagementService.ChangeDefaultWorkflowTimestampDto(lastTimestamp, status);
                        }
                    }
                    else
                    {
                        // Disabling applies to every returned timestamp in order.
                        var timestamps = await _wfManagementService.GetWorkflowTimestampsByDisplayNameId((int)workflowId, true);
                        foreach (var timestamp in timestamps)
                        {
                            result = await _wfManagementService.ChangeDefaultWorkflowTimestampDto(timestamp, status);
                            // Stops at the first failure and returns false. Timestamps already
                            // changed before that point stay changed.
                            if (result == false)
                            {
                                return new OkObjectResult(result);
                            }
                        }
                    }
                }
                // Always 200 with the boolean as the body. An empty timestamp list leaves it
                // false.
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}
