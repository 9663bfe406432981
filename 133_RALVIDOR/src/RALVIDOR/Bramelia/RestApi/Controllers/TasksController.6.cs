using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Linq;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    public partial class TasksController : Controller
    {
        private static void CheckCPUUsageAndSleepThread(System.Diagnostics.PerformanceCounter cpuCounter)
        {
            if (cpuCounter.NextValue() > 45)
            {
                System.Threading.Thread.Sleep(3);
            }
        }
        #region User

        /// <summary>Gets all of user's timestamps for a Category of Workflows</summary>
        /// <param name="catInfo">The category info: Category Id (int), User Id (int), Username (string), Computer for Local Admins (string)</param>
        /// <returns>Returns a list of timestamps</returns>
        [HttpPost, Route("GetAllTimestampsForCateg"), Authorize]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), 200)]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetAllTimestampsForCateg([FromBody] CategoryUserVM catInfo)
        {
            try
            {
                if (catInfo == null)
                {
                    return BadRequest();
                }
                var timestampData = await _usermanagementService.GetAllTimestampsForCategAsync(catInfo.CategoryId,
                                                                                                catInfo.UserId,
                                                                                                catInfo.Username,
                                                                                                catInfo.Domain,
                                                                                                catInfo.SkipSource,
                                                                                                catInfo.SkipScreenshot);

                return new OkObjectResult(timestampData);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>Gets timestamps for a category of direct callable Workflows that I have permission to execute</summary>
        /// <param name="catInfo">The category info: Category Id (int), User Id (int), Username (string), Computer for Local Admins (string)</param>
        /// <returns>Returns a list of timestamps</returns>
        [HttpPost, Route("GetTimestampsForCategoryCore"), Authorize]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), 200)]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetTimestampsForCategoryCore([FromBody] CategoryUserVM catInfo)
        {
            try
            {
                if (catInfo == null)
                {
                    return BadRequest();
                }
                var timestampData = await _usermanagementService.GetTimestampsForCategCore(catInfo.CategoryId,
                                                                                            catInfo.UserId,
                                                                                            catInfo.Username,
                                                                                            catInfo.Domain,
                                                                                            catInfo.IsAdmin);

                return new OkObjectResult(timestampData);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        #endregion

        #region Runtime

        /// <summary>Inserts a workflow, identified by the timestampid param, into the WorkflowExecution list of a runtime's database</summary>
        /// <param name="checkoutDetails">The details for checkout</param>
        /// <returns>Returns the Id of the newly inserted workflow in the WorkflowExecution list</returns>
        [HttpPost, Route("AddCheckout"), Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> AddCheckout([FromBody] WorkflowCheckoutVM checkoutDetails)
        {
            try
            {
                if (checkoutDetails == null)
                {
                    return BadRequest();
                }
                var timestampData = await _wfManagementService.AddCheckout(checkoutDetails.TimestampId, checkoutDetails.GroupChildId, checkoutDetails.Machine);

                return new OkObjectResult(timestampData);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>Creates a new version of the workflow to which the timestamp belongs, using the most recent unsaved checkout</summary>
        /// <param name="checkinDetails">the details for checkin</param>
        /// <returns>Returns the Id of the newly created timestamp for the workflow (the new version)</returns>
        [HttpPost, Route("CheckinWorkflow"), Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> CheckinWorkflow([FromBody] WorkflowCheckinVM checkinDetails)
        {
            try
            {
                if (checkinDetails == null)
                {
                    return BadRequest();
                }

                var result = await _wfManagementService.CheckinWorkflow(checkinDetails.Timestamp, checkinDetails.Username, checkinDetails.IsCloned);

                return new OkObjectResult(result);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>Removes a checked out workflow</summary>
        /// <param name="id">The Id of the checked out workflow</param>
        /// <returns>Returns true if it was removed successfully</returns>
        [HttpDelete, Route("RemoveCheckout/{id}"), Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> RemoveCheckout(int id)
        {
            try
            {
                if (id < 0)
                {
                    return BadRequest();
                }
                var result = await _wfManagementService.RemoveCheckout(id);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>Gets the list of global variables with the specified Folder Name</summary>
        /// <param name="folderName">Name of the Folder</param>
        /// <returns>Returns a list of CVariable objects</returns>
        [HttpPost, Route("GetVariablesForFolder")]
        [Authorize]
        [ProducesResponseType(typeof(Infrastructure.Models.GlobalVariables.CVariableDto), 200)]
        [ProducesResponseType(typeof(Infrastructure.Models.GlobalVariables.CVariableDto), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetVariablesForFolder([FromBody] string folderName)
        {
            try
            {
                if (folderName == null)
                {
                    return BadRequest();
                }

                var gvs = await _globalVariablesService.GetVariablesForFolder(folderName);

                return new OkObjectResult(gvs);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>Adds a new entry in the log file related to the execution of a workflow</summary>
        /// <returns>Returns true if the entry was added successfully</returns>
        [HttpPost, Route("AddWorkflowHistoryLog"), Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> AddWorkflowHistoryLog([FromBody] Infrastructure.ViewModels.WorkflowHistoryLogVM log)
        {
            try
            {
                if (log == null)
                {
                    return BadRequest();
                }
                bool res = await _wfManagementService.AddWFHistoryLog(log.DisplayNameId, log.TimestampId, DateTime.Now, log.Identifier, log.Operation);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet, Route("GetDurableInstances/{wfGuid}"), Authorize]
        [ProducesResponseType(typeof(SystemInstancesTable), 200)]
        [ProducesResponseType(typeof(SystemInstancesTable), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetDurableInstances(string wfGuid)
        {
            if (wfGuid == null)
            {
                return BadRequest();
            }
            var instances = await _wfManagementService.GetDurableInstances(wfGuid);
            return new OkObjectResult(instances);
        }

        /// <summary>Gets all the durable instances of a Workflow based on the WF Guid</summary>
        /// <param name="wfGuid">The Workflow Definition Guid whose durable instances are returned</param>
        /// <returns>A list of System Instances</returns>
        [HttpGet, Route("GetAllDurableInstances/{wfGuid}"), Authorize]
        [ProducesResponseType(typeof(SystemInstancesTable), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetAllDurableInstances(string wfGuid)
        {
            var instances = await _wfManagementService.GetAllDurableInstances(wfGuid);
            return new OkObjectResult(instances);
        }

        #endregion

        #region Workflow

        /// <summary>Gets the list of display names grouped by process name of a workflow category based on category name and user Id </summary>
        /// <param name="category">A key-value pair of the workflow category name, and user Id</param>
        /// <returns>Returns a list of WorkflowDisplayNames</returns>
        [Obsolete]
        [HttpPost, Route("GetDisplayNamesForCategName"), Authorize]
        [ProducesResponseType(typeof(List<WorkflowDisplayNameDto>), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetDisplayNamesForCategName([FromBody] KeyValuePair<string, int> category)
        {
            var response = await _wfManagementService.GetDisplayNamesForCategName(category.Key, category.Value);

            return new OkObjectResult(response);
        }

        /// <summary>Gets the list of display names grouped by process name of a workflow category based on category ID</summary>
        /// <param name="id">The workflow category ID</param>
        /// <returns>Returns a list of WorkflowDisplayNames</returns>
        [HttpGet("GetDisplayNamesForCategory/{id}"), Authorize]
        [ProducesResponseType(typeof(List<WorkflowDisplayNameDto>), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetDisplayNamesForCategory(int id)
        {
            var response = await _wfManagementService.GetDisplayNamesForCategory(id);

            return new OkObjectResult(response);
        }

        /// <summary>Gets all the direct child categories by id</summary>
        /// <param name="id">The workflow category ID</param>
        /// <returns>Returns a list of WorkflowCategories</returns>
        [HttpGet("GetSubCatsFirstLevel/{id}"), Authorize]
        [ProducesResponseType(typeof(List<WorkflowCategoryDto>), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetSubCatsFirstLevel(int id)
        {
            var response = await _wfManagementService.GetSubCatsFirstLevel(id);

            return new OkObjectResult(response);
        }

        #endregion

        #region Workflow Resume

        /// <summary>Resumes a suspended workflow instance</summary>
        /// <param name="workflowInstance">A View Model containing Instance Id and Username</param>
        /// <returns>Returns true if it resumed successfully, otherwise false</returns>
        [HttpPost, Route("ResumeWorkflowInstance"), Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> ResumeWorkflowInstance([FromBody] ResumeWorkflowVM workflowInstance)
        {
            if (workflowInstance == null)
            {
                return BadRequest();
            }
            var response = await _wfManagementService.ResumeWorkflowInstance(workflowInstance);

            return new OkObjectResult(response);

        }

        #region Pending Workflow
        /// <summary>Executes a pending workflow</summary>
        /// <param name="wfStart">The details of the Workflow being executed</param>
        /// <returns>Returns the process handle Id of the external process if it started successfully</returns>
        [HttpPost, Route("SubmitPendingWorkflow"), Authorize]
        [ProducesResponseType(typeof(Int32), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> SubmitPendingWorkflow([FromBody] WorkflowStartParametersDto wfStart)
        {
            if (wfStart == null)
            {
                return BadRequest();
            }

            int res = await _wfManagementService.SubmitPendingWorkflow(wfStart);

            return new OkObjectResult(res);

        }

        /// <summary>Deletes a pending workflow from the queue</summary>
        /// <param name="id">The Id of the pending workflow</param>
        /// <returns>Returns true if it was deleted successfully</returns>
        [HttpDelete, Route("DeletePendingWorkflow/{id}"), Authorize]
        [ProducesResponseType(typeof(Int32), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [ApiExplorerSettings(IgnoreApi = true)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> DeletePendingWorkflow(int id)
        {
            if (id <= 0)
            {
                return BadRequest();
            }

            bool res = await _wfManagementService.DeletePendingWorkflow(id);

            return new OkObjectResult(res);

        }
        #endregion

        #endregion

        #region Approval

#if LEFT_OUT // 138's PrepareActivityApprovalProcess/PrepareApprovalWithValuesProcess are out of its interface (every copy builds on names that exist nowhere)
        /// <summary>Prepares the Activity Approval Process</summary>
        [HttpPost, Route("SendApprovalUserNotifications")]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> SendApprovalUserNotifications()
        {
            try
            {
                int tenantId = Int32.Parse(Request.HttpContext.Request.Headers["X-Tenant-Id"].FirstOrDefault());

                bool? res1 = null;
                bool? res2 = null;

                res1 = _wfManagementService.PrepareActivityApprovalProcess(tenantId).Result;
                res2 = _wfManagementService.PrepareApprovalWithValuesProcess(tenantId).Result;

                int frequency = 25;
                int timeout = -1;

                var waitTask = Task.Run(async () =>
                {
                    while (res1 == null || res2 == null) await Task.Delay(frequency);
                });

                if (waitTask != await Task.WhenAny(waitTask, Task.Delay(timeout))) throw new TimeoutException();

                return new OkObjectResult(res1.Value && res2.Value);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
#endif

        /// <summary>Gets the Guid of the Pending Approval Workflow</summary>
        /// <param name="pendingWorkflowId">The Id of the pending workflow</param>
        /// <returns>Returns the guid as a string</returns>
        [HttpGet("GetPendingWorkflowGuid/{pendingWorkflowId}"), Authorize]
        [ProducesResponseType(typeof(string), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetPendingWorkflowGuid(int pendingWorkflowId)
        {
            if (pendingWorkflowId < 0)
            {
                return BadRequest();
            }

            string res = await _wfManagementService.GetPendingWorkflowGuid(pendingWorkflowId);
            return new OkObjectResult(res);
        }

        #endregion

        #region Machine

        /// <summary>Gets a series of executed activity names and their respective execution time</summary>
        /// <param name="details">WorkflowTrackingVM entity</param>
        /// <returns>Returns a list of key value pairs (containing an activity name and a date time for the last execution of that activity) </returns>
        [HttpPost, Route("GetTracking"), Authorize]
        [ProducesResponseType(typeof(List<KeyValuePair<string, DateTime>>), 200)]
        [ProducesResponseType(typeof(List<KeyValuePair<string, DateTime>>), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetTracking([FromBody] WorkflowTrackingVM details)
        {
            if (details == null)
            {
                return BadRequest();
            }

            var res = await _wfManagementService.GetWorkflowTracking(details.WfGuid, details.Skip, details.Take);

            return new OkObjectResult(res);

        }

        /// <summary>Clears the tracking list of a machine</summary>
        /// <param name="guid">The GUID of the workflow</param>
        /// <returns>Returns a boolean to represent success</returns>
        [HttpDelete, Route("ClearTracking/{guid}"), Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> ClearTracking(string guid)
        {
            if (guid == null)
            {
                return BadRequest();
            }

            var res = await _wfManagementService.ClearTracking(guid);
            return new OkObjectResult(res);
        }

        #endregion

        #region GetVersions

        /// <summary>Gets a list of all the workflow versions for a specific display name</summary>
        /// <param name="details">Category Name, Display Name, User Id</param>
        /// <returns>Returns a List of WorkflowVersions</returns>
        [Obsolete]
        [HttpPost, Route("GetVersionsForDisplayName"), Authorize]
        [ProducesResponseType(typeof(List<WorkflowVersionDto>), 200)]
        [ProducesResponseType(typeof(List<WorkflowVersionDto>), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetVersionsForDisplayName([FromBody] Tuple<string, string, int> details)
        {
            if (details == null)
            {
                return BadRequest();
            }

            var res = await _wfManagementService.GetVersionsForDisplayName(details.Item1, details.Item2, details.Item3);

            return new OkObjectResult(res);

        }

        /// <summary>Gets a list of all the workflow versions for a specific display name Id</summary>
        /// <param name="id">The Id of the display name</param>
        /// <returns>Returns a List of WorkflowVersions</returns>
        [HttpGet, Route("GetVersionsForDisplayNameId/{id}"), Authorize]
        [ProducesResponseType(typeof(List<WorkflowVersionDto>), 200)]
        [ProducesResponseType(typeof(List<WorkflowVersionDto>), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetVersionsForDisplayNameId(int id)
        {

            var res = await _wfManagementService.GetVersionsForDisplayNameId(id);

            return new OkObjectResult(res);

        }

        #endregion

        #region Runtime and Groups

        /// <summary>Gets the list of Machine executors</summary>
        /// <returns>Returns a list of runtime bindings</returns>
        [HttpGet, Route("GetRuntimes"), Authorize]
        [ProducesResponseType(typeof(List<RuntimeBindingDto>), 200)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetRuntimes()
        {
            var res = await _wfManagementService.GetRuntimes();

            return new OkObjectResult(res);
        }

        /// <summary>Create a new Runtime in a group</summary>
        /// <param name="runtime">The runtime</param>
        /// <returns>Returns a bool representing success or failure</returns>
        [HttpPost, Route("AddRuntime"), Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> AddRuntime([FromBody] RuntimeBindingDto runtime)
        {
            if (runtime == null)
            {
                return BadRequest();
            }
            bool res = await _wfManagementService.AddRuntime(runtime);

            return new OkObjectResult(res);
        }

        /// <summary>Create a new Runtime Group</summary>
        /// <param name="group">The runtime group</param>
        /// <returns>Returns a bool representing success or failure</returns>
        [HttpPost, Route("AddRuntimeGroup"), Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> AddRuntimeGroup([FromBody] RuntimeGroupDto group)
        {
            if (group == null)
            {
                return BadRequest();
            }
            bool res = await _wfManagementService.AddRuntimeGroup(group);

            return new OkObjectResult(res);
        }

        #endregion
    }
}
