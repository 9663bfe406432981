using AutoMapper;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.SettingService.Interfaces;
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
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Both values come from path segments, so a request looks like GET
        /// GetWorkflowTimestampsByDisplayName/12/true. The service receives the display-name id and
        /// the flag unchanged, and its list is returned as-is.
        /// </summary>
        [HttpGet]
        [Route("GetWorkflowTimestampsByDisplayName/{id}/{filterActive}")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetWorkflowTimestampsByDisplayName(int id, bool filterActive)
        {
            try
            {
                List<WorkflowTimestampDto> result = await _wfManagementService.GetWorkflowTimestampsByDisplayNameId(id, filterActive);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                // The wrapper keeps the original exception in InnerException, so callers see one
                // exception type from this controller whatever the service throws. The wrapper is
                // thrown here, not turned into an IActionResult.
                throw new FlowsterException(e.Message, e);
            }
        }



        /// <summary>
        /// Returns the same list type as GetWorkflowTimestampsByDisplayName, but the display name
        /// is identified by a WorkflowStartLinkRequestDto in the body, which makes this a POST. The
        /// model is passed on without a null check.
        /// </summary>
        [HttpPost]
        [Route("GetAllTimestampsOfDisplayName")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetAllTimestampsOfDisplayName([FromBody] WorkflowStartLinkRequestDto model)
        {
            try
            {
                List<WorkflowTimestampDto> result = await _wfManagementService.GetAllTimestampsOfDisplayName(model);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Takes the same request model as GetAllTimestampsOfDisplayName but returns a single
        /// WorkflowStartLinkResponseDto. Picking that result is left entirely to the service call.
        /// </summary>
        [HttpPost]
        [Route("GetActiveTimestampByDisplayName")]
        [Authorize]
        [ProducesResponseType(typeof(WorkflowStartLinkResponseDto), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetActiveTimestampByDisplayName([FromBody] WorkflowStartLinkRequestDto model)
        {
            try
            {
                WorkflowStartLinkResponseDto result = await _wfManagementService.GetActiveTimestampByDisplayName(model);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        /// <summary>
        /// The id from the path is passed on without the range check that AssignGVsToTimestamp
        /// applies.
        /// </summary>
        [HttpGet]
        [Route("GetWorkflowDisplayName/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(WorkflowDisplayNameDto), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetWorkflowDisplayName(int id)
        {
            try
            {
                WorkflowDisplayNameDto result = await _wfManagementService.GetWorkflowDisplayName(id);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The snippet id from the path goes straight to the service, and the returned list becomes
        /// the response body.
        /// </summary>
        [HttpGet]
        [Route("GetWorkflowsForSnippet/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetWorkflowsForSnippet(int id)
        {
            try
            {
                List<WorkflowTimestampDto> result = await _wfManagementService.GetWorkflowsForSnippet(id);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Model binding matches the placeholder {timestampId} to the parameter by name, so the two
        /// must be renamed together. The bool from the service is the whole response body.
        /// </summary>
        [HttpGet]
        [Route("HasBrokenLinksToSnippets/{timestampId}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> HasBrokenLinksToSnippets(int timestampId)
        {
            try
            {
                var result = await _wfManagementService.HasBrokenLinksToSnippets(timestampId);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// This action has no try/catch, so any exception leaves it unwrapped rather than as a
        /// FlowsterException. It also never produces the declared 400 itself.
        /// </summary>
        [HttpPost]
        [Route("SaveClientConfiguration")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> SaveClientConfiguration([FromBody] ClientConfigurationVM clientConfiguration)
        {
            // The four view-model values are passed positionally, so their order must match the
            // service signature. A null body makes these property reads throw a
            // NullReferenceException before the service is reached.
            var result = await _settingsService.SaveClientConfiguration(
                clientConfiguration.showClient,
                clientConfiguration.Image,
                clientConfiguration.ClientURL,
                clientConfiguration.ClientId);

            return new OkObjectResult(result);
        }

        [HttpDelete]
        [Route("DeleteWorkflowCategory/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> DeleteWorkflowCategory(int id)
        {
            try
            {
                // Only the UserName header goes through DecodeUser. The Domain header is used as
                // sent.
                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                var domain = Request.Headers["Domain"];
                bool result = await _wfManagementService.DeleteWorkflowCategory(id, $"{domain}\\{user}");
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("CreateWorkflowCategory")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> CreateWorkflowCategory([FromBody] WorkflowCategoryDto category)
        {
            try
            {
                // A null body returns 400 before the service is called, and that response is not
                // wrapped by the catch.
                if (category == null)
                {
                    return BadRequest();
                }
                else
                {
                    // The second argument is always 0 here, so callers of this endpoint cannot set
                    // it.
                    int result = await _wfManagementService.CreateWorkflowCategory(category, 0);
                    return new OkObjectResult(result);
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("CategoryExists")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> CategoryExists([FromBody] KeyValuePair<string, int> category)
        {
            try
            {
                // The body's Key (a string) and Value (an int) are passed to the service in that
                // order, and its int result is returned.
                int result = await _wfManagementService.CategoryExists(category.Key, category.Value);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The route has no placeholders, so categoryName, categoryId and languageId bind from the
        /// query string. For example, ?categoryName=Finance&amp;languageId=1 leaves categoryId
        /// null.
        /// </summary>
        [HttpGet]
        [Route("CheckCategoryNameExists")]
        public async Task<IActionResult> CheckCategoryNameExists(string categoryName, int? categoryId, int languageId)
        {
            try
            {
                bool result = await _wfManagementService.CheckCategoryNameExists(categoryName, categoryId, languageId);
                // Ok(result) produces the same 200 OkObjectResult that the other actions build
                // with new.
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("CreateWorkflowTimestamp")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> CreateWorkflowTimestamp([FromBody] WorkflowCheckinVM wfDetails)
        {
            try
            {
                if (wfDetails == null)
                {
                    return BadRequest();
                }
                // The acting user comes from the body's Username, not from the UserName and Domain
                // headers that EditWorkflowTimestamp uses.
                int result = await _wfManagementService.CreateNewWorkflow(wfDetails.Timestamp, wfDetails.Username, wfDetails.IsCloned, wfDetails.CategoryIdAlready);
                // A result of -1 or lower counts as failure and skips the history entry, while 0
                // or above counts as success. If the service returns 57, for example, the entry is
                // logged for timestamp 57 under Timestamp.Parent.Parent.IdWorkflowDisplayName.
                if (result > -1)
                {
                    // This runs after the workflow has been created. If Timestamp.Parent or its
                    // Parent is null, the exception reaches the catch and the caller gets no id
                    // back.
                    await _wfManagementService.AddWFHistoryLog(wfDetails.Timestamp.Parent.Parent.IdWorkflowDisplayName, result, DateTime.Now, wfDetails.Username, "Created a new Workflow timestamp for '" + wfDetails.Timestamp.Parent.Parent.DisplayName + "'.");
                }
                // The result is returned with status 200 even when it is negative.
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("AssignGVsToTimestamp/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AssignGVsToTimestamp(int id)
        {
            try
            {
                // Only negative ids are refused, so an id of 0 reaches the service.
                if (id < 0)
                {
                    return BadRequest();
                }
                else
                {
                    var result = await _wfManagementService.AssignGVsToTimestamp(id);
                    return new OkObjectResult(result);
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("CleanSnippetSources")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> CleanSnippetSources([FromBody] List<int> timestampIds)
        {
            try
            {
                // An empty list returns 400. A null list makes Any throw an ArgumentNullException,
                // which the catch wraps.
                if (!timestampIds.Any())
                {
                    return BadRequest();
                }
                else
                {
                    var result = await _wfManagementService.CleanSnippetSources(timestampIds);
                    return new OkObjectResult(result);
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("AssignGVsFromDataSourceToTimestamp/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AssignGVsFromDataSourceToTimestamp(int id)
        {
            try
            {
                if (id < 0)
                {
                    return BadRequest();
                }
                else
                {
                    // The second argument is always -1 here. This is the one action in the file
                    // that calls _globalVariablesService.
                    var result = await _globalVariablesService.AssignGVsFromDataSourceToTimestamp(id, -1);
                    return new OkObjectResult(result);
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetPersistableState/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetPersistableState(int id)
        {
            try
            {
                // The service's bool is returned unchanged.
                bool result = await _wfManagementService.GetPersistableState(id);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("CreateWorkflowVersion")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> CreateWorkflowVersion([FromBody] WorkflowVersionDto workflowVersion)
        {
            try
            {
                // Only a null body is refused here. Validating the DTO's contents is left to
                // CreateWorkflowVersion.
                if (workflowVersion == null)
                {
                    return BadRequest();
                }

                else
                {
                    int result = await _wfManagementService.CreateWorkflowVersion(workflowVersion);
                    return new OkObjectResult(result);
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The parameter name has no effect on binding because the value comes from the body. Item1
        /// and Item2 are forwarded in that order to CreateWorkflowDisplayNameDto.
        /// </summary>
        [HttpPost]
        [Route("CreateWorkflowDisplayName")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> CreateWorkflowDisplayName([FromBody] Tuple<WorkflowDisplayNameDto, string> workflowVersion)
        {
            try
            {
                if (workflowVersion == null)
                {
                    return BadRequest();
                }

                else
                {
                    int result = await _wfManagementService.CreateWorkflowDisplayNameDto(workflowVersion.Item1, workflowVersion.Item2);
                    return new OkObjectResult(result);
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("EditWorkflowTimestamp")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> EditWorkflowTimestamp([FromBody] WorkflowTimestampDto wfTimestamp)
        {
            try
            {
                if (wfTimestamp == null)
                {
                    return BadRequest();
                }
                // The identity is built the same way as in DeleteWorkflowCategory and is used for
                // both the update and the history entry.
                var user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                var domain = Request.Headers["Domain"];
                var result = await _wfManagementService.UpdateWorkflowTimestamp(wfTimestamp, $"{domain}\\{user}");
                // The history entry is written only when the update returns true, so a failed edit
                // leaves no log line.
                if (result)
                {
                    // An edit creates no new id, so the entry uses the incoming wfTimestamp.Id and
                    // the display-name id reached through Parent.Parent.
                    await _wfManagementService.AddWFHistoryLog(wfTimestamp.Parent.Parent.IdWorkflowDisplayName, wfTimestamp.Id, DateTime.Now, $"{domain}\\{user}", "Edited Workflow timestamp '" + wfTimestamp.Timestamp.ToString() + "' details.");
                }
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("EditWorkflowCategory")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> EditWorkflowCategory([FromBody] WorkflowCategoryDto wfCategory)
        {
            try
            {
                if (wfCategory == null)
                {
                    return BadRequest();
                }
                // Unlike DeleteWorkflowCategory, no user identity is passed along with the edit.
                var result = await _wfManagementService.EditWorkflowCategoryDto(wfCategory);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("SetCategoryIndex")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> SetCategoryIndex([FromBody] Tuple<int, int, int> categoryDetails)
        {
            try
            {
                // The three tuple items are passed positionally, and their meaning is defined only
                // by the service signature. A null body throws a NullReferenceException on Item1,
                // which the catch wraps.
                var result = await _wfManagementService.SetCategoryIndex(categoryDetails.Item1, categoryDetails.Item2, categoryDetails.Item3);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("MergeCategories")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> MergeCategories([FromBody] Tuple<WorkflowCategoryDto, WorkflowCategoryDto> categories)
        {
            try
            {
                // The null check covers only the tuple itself. A null Item1 or Item2 is still
                // passed to MergeCategories.
                if (categories == null)
                {
                    return BadRequest();
                }
                var result = await _wfManagementService.MergeCategories(categories.Item1, categories.Item2);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetSnippetsForWorkflow/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(List<WfSnippetDto>), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetSnippetsForWorkflow(int id)
        {
            try
            {
                // The workflow id from the path is passed unchecked, and the returned snippet list
                // is the body.
                List<WfSnippetDto> result = await _wfManagementService.GetSnippetsForWorkflow(id);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("CheckWfCheckout/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> CheckWfCheckout(int id)
        {
            try
            {
                // The id is passed straight to the service, and its value, declared as an int, is
                // the body.
                var result = await _wfManagementService.CheckWfCheckout(id);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("CheckForScheduledLocked")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> CheckForScheduledLocked([FromBody] CheckForScheduledLockedVM model)
        {
            try
            {
                // The model is forwarded without a null check, so handling an empty body is up to
                // CheckForScheduledLocked.
                var result = await _wfManagementService.CheckForScheduledLocked(model);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}
