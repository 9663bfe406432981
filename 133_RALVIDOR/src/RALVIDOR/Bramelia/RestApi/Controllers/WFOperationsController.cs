/*
 * Handles HTTP requests that start workflow tasks, stop approvals and scheduled or running
 * workflows, switch workflow timestamps between active and inactive, and read workflow parameters,
 * forwarding each to the workflow or approval service. StartTask takes the caller's identity from
 * bearer token claims, while the other identity-aware actions read the UserName and Domain
 * headers. GlobalData.IsFromPortal on the request headers is either passed to the service or used
 * to skip per-timestamp rights checks. Most service calls return a status code and body pair that
 * is sent back unchanged through StatusCode. Failures surface differently per action: StartTask
 * answers 500 with the message, some actions rethrow as FlowsterException, and others let
 * exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.AspNetCore.Mvc;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    /// <summary>
    /// Methods from this controller handle requests for starting or stoping a worklfow
    /// </summary>
    [Produces("application/json")]
    [Route("api/[controller]")]
    [Microsoft.AspNetCore.Authorization.Authorize]
    public class WFOperationsController : Controller
    {
        /// <summary>
        /// Used only by StopApproval.
        /// </summary>
        private IApprovalManagementService _approvalManagementService;
        /// <summary>
        /// Backs every action except StopApproval.
        /// </summary>
        private IWFManagementService _wfManagementService;
        private IUserManagementService _userManagementService;

        /// <summary>
        /// Constructor.
        /// </summary>
        public WFOperationsController(IApprovalManagementService approvalManagementService, IWFManagementService wfManagementService, IUserManagementService userManagementService)
        {
            this._approvalManagementService = approvalManagementService;
            this._wfManagementService = wfManagementService;
            this._userManagementService = userManagementService;
        }

        /// <summary>
        /// Start Task of a worklfow.
        /// </summary>
        /// <returns>The status code and result of the started task.</returns>
        /// <response code="200">Task started.</response>
        /// <response code="400">Error occurred.</response>        
        [HttpPost]
        [Route("StartTask")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> StartTask([FromBody]WorkflowDataVM startWorkflow)
        {
            try
            {
                // An invalid body is reported as 400 before any header or token is read.
                if (!ModelState.IsValid)
                {
                    return BadRequest("One or more parameters were not set.");
                }

                string user = GlobalData.Instance.DecodeUser(HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "UserName").Value);
                string domain = HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "Domain").Value;

                // Removing the Bearer prefix and trimming spaces leaves the raw JWT; without an
                // Authorization header the cast yields null, Replace throws, and the catch turns
                // that into a 500.
                string accessToken = (string)Request.Headers["Authorization"];
                accessToken = accessToken.Replace("Bearer", "");
                // A malformed token makes this constructor throw, which also ends as a 500
                // response.
                JwtSecurityToken jsonToken = new JwtSecurityToken(accessToken.Trim(' '));

                ClaimsIdentity claimsIdentity = new ClaimsIdentity(jsonToken.Claims);
                // unique_name supplies the user id and the userdata claim the domain; an absent
                // claim passes null to the service.
                string userID_fromToken = claimsIdentity.FindFirst("unique_name")?.Value;
                string userDomain_fromToken = claimsIdentity.FindFirst("http://schemas.microsoft.com/ws/2008/06/identity/claims/userdata")?.Value;

                if (accessToken == "")
                {
                    return BadRequest("One or more parameters were not set correctly.");
                }

                // The portal flag and the final false argument are forwarded as they are; the
                // service decides the status code and body.
                var result = await _wfManagementService.StartTaskAsync(startWorkflow, userID_fromToken, userDomain_fromToken, GlobalData.IsFromPortal(HttpContext.Request.Headers), false);
                return StatusCode(result.Item1, result.Item2);
            }
            catch (Exception ex)
            {
                // Here failures become a 500 whose body carries the exception message, rather than
                // a FlowsterException.
                return StatusCode(500, "[ERROR] StartTask was not executed successfully! " + ex.Message);
            }
        }

        /// <summary>
        /// Stop the approval of a worklfow.
        /// </summary>
        /// <param name="approvalDetailId">The id of the approval details</param>    
        /// <returns>Success if method is ok.</returns>
        /// <response code="200">Method successful.</response>
        /// <response code="400">Error occurred.</response>        
        [HttpPut]
        [Route("StopApproval/{approvalDetailId}")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> StopApproval(int approvalDetailId)
        {
            try
            {
                var success = await _approvalManagementService.StopApproval(approvalDetailId);

                // Both outcomes answer 200; only the message tells the caller whether the stop
                // succeeded.
                if (success)
                    return StatusCode(200, new { message = "Approval workflow has been stopped" });
                else
                    return StatusCode(200, new { message = "Failed to stop the approval workflow" });
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Stop the execution of a worklfow
        /// </summary>
        /// <param name="wfId">The id number of a running workflow</param>    
        /// <returns>Success if method is ok.</returns>
        /// <response code="200">Method successful.</response>
        /// <response code="400">Error occurred.</response>        
        [HttpPut]
        [Route("StopScheduled/{wfId}")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> StopScheduled(int wfId)
        {
            // No try block here, so service exceptions propagate unwrapped.
            var result = await _wfManagementService.StopScheduled(wfId);
            return StatusCode(result.Item1, result.Item2);
        }

        /// <summary>
        /// Stop the execution of a worklfow.
        /// </summary>
        /// <param name="wfGuid">The id number of a running workflow</param>    
        /// <returns>Success if method is ok.</returns>
        /// <response code="200">Method successful.</response>
        /// <response code="400">Error occurred.</response>        
        [HttpPut]
        [Route("StopRunning/{wfGuid}")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> StopRunning(string wfGuid)
        {
            // Running workflows are addressed by a GUID string, scheduled ones by an integer id.
            var result = await _wfManagementService.StopRunning(wfGuid);
            return StatusCode(result.Item1, result.Item2);
        }


        /// <summary>
        /// Change the active-inactive state of a workflow.
        /// </summary>
        /// <param name="status">Workflow status, true = Active, false = Inactive</param>
        /// <param name="timestampId">The id of a workflow timestamp</param>
        /// <param name="workflowId">The id number of a workflow</param>
        /// <returns>Workflow object.</returns>
        /// <response code="200">Method successful.</response>
        /// <response code="400">Error occurred.</response>        
        [HttpPost]
        [Route("EditWorkflowStatus")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> EditWorkflowStatus(bool status, int? timestampId = null, int? workflowId = null)
        {
            try
            {
                // Username and domain feed the rights checks below; portal requests bypass those
                // checks entirely.
                var username = GlobalData.Instance.DecodeUser(HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "UserName").Value);
                var domain = HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "Domain").Value;

                var result = false;

                // timestampId wins when both ids are given; with neither, the action returns
                // Ok(false) without changing anything.
                if (timestampId != null)
                {
                    var timestamp = await _wfManagementService.GetWorkflowTimestamp((int)timestampId, true);

                    // The timestamp is fetched before the rights check; a non-portal caller
                    // without rights on it gets a 404.
                    if (GlobalData.IsFromPortal(HttpContext.Request.Headers) || await _wfManagementService.HasRightsOnTimestamp((int)timestampId, username, domain))
                    {
                        result = await _wfManagementService.ChangeDefaultWorkflowTimestampDto(timestamp, status);
                    }
                    else
                    {
                        return StatusCode(404, new { message = "User has no rights for the selected workflow" });
                    }
                }
                else if (workflowId != null)
                {
                    // Activating by workflow id changes only the newest timestamp, while
                    // deactivating walks every timestamp the service returns.
                    if (status)
                    {
                        var timestamps = await _wfManagementService.GetWorkflowTimestampsByDisplayNameId((int)workflowId, false);
                        // Sorting by Timestamp and taking the last picks the latest: values 1, 3,
                        // 2 select the entry with 3. An empty list gives null and leads to the 404
                        // below.
                        var lastTimestamp = timestamps.OrderBy(x => x.Timestamp).LastOrDefault();

                        if (lastTimestamp != null && (GlobalData.IsFromPortal(HttpContext.Request.Headers) || await _wfManagementService.HasRightsOnTimestamp(lastTimestamp.Id, username, domain)))
                        {
                            result = await _wfManagementService.ChangeDefaultWorkflowTimestampDto(lastTimestamp, status);
                        }
                        else
                        {
                            return StatusCode(404, new { message = "User has no rights for the selected workflow" });
                        }
                    }
                    else
                    {
                        // This call passes true where the activation branch passes false; which
                        // timestamps come back is decided by the service.
                        var timestamps = await _wfManagementService.GetWorkflowTimestampsByDisplayNameId((int)workflowId, true);

                        foreach (var timestamp in timestamps)
                        {
                            // Rights are checked per timestamp, so a 404 partway through leaves
                            // earlier timestamps already changed.
                            if (GlobalData.IsFromPortal(HttpContext.Request.Headers) || await _wfManagementService.HasRightsOnTimestamp(timestamp.Id, username, domain))
                            {
                                result = await _wfManagementService.ChangeDefaultWorkflowTimestampDto(timestamp, status);
                            }
                            else
                            {
                                return StatusCode(404, new { message = "User has no rights for the selected workflow" });
                            }

                            // The loop stops at the first failed change and returns Ok(false),
                            // again leaving earlier timestamps changed.
                            if (!result)
                            {
                                return Ok(result);
                            }
                        }
                    }
                }

                // If deactivation found no timestamps, result is still false here and the response
                // is Ok(false).
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        /// <summary>
        /// List all the parameters of a worklfow.
        /// </summary>
        /// <param name="workflowData">Send workflow data: TimestampId, WorkflowId, WfDisplayName, WfCategory</param>    
        /// <returns>Success if method is ok.</returns>
        /// <response code="200">Method successful.</response>
        /// <response code="400">Error occurred.</response>     
        [HttpPost]
        [Route("GetParameters")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetParameters([FromBody]ParametersWorkflowDataVM workflowData)
        {
            // Unlike StartTask, identity here comes from the UserName and Domain headers, not from
            // token claims.
            var user = GlobalData.Instance.DecodeUser(HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "UserName").Value);
            var domain = HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "Domain").Value;

            // The four fields are copied into a WorkflowDataVM, the same input type StartTask
            // sends to the service.
            var result = await _wfManagementService.GetParameters(
                                    new WorkflowDataVM { TimestampId = workflowData.TimestampId, WorkflowId = workflowData.WorkflowId, WfDisplayName = workflowData.WfDisplayName, WfCategory  = workflowData.WfCategory  }, 
                                    user, domain, GlobalData.IsFromPortal(HttpContext.Request.Headers));
            return StatusCode(result.Item1, result.Item2);
        }
    }
}
