/*
 * Exposes HTTP endpoints that each hand one request to the workflow, settings or user-management
 * service and return that service's result as a 200 response. Nearly every action follows the same
 * path: it may return 400 when a required argument is null, awaits a single service call, and in a
 * catch block rethrows any exception as a FlowsterException that carries the original message and
 * keeps the original exception as its inner exception. The only shared state is the controller's
 * service fields, so the endpoints can be called in any order. GetObjectTranslations chains two
 * services, filling in the user's language before it requests translations. GetAdminCategories
 * samples this process's CPU time before it runs its query.
 */
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Returns the service's boolean answer for the workflow id taken from the route; the id is
        /// passed on without any range check.
        /// </summary>
        [HttpGet]
        [Route("CheckWfScheduled/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), StatusCodes.Status200OK)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> CheckWfScheduled(int id)
        {
            try
            {
                return new OkObjectResult(await _wfManagementService.CheckWfScheduled(id));
            }
            catch (Exception e)
            {
                // Wrapping keeps the original exception as the inner exception, so its type and
                // stack trace stay available to whatever handles FlowsterException.
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Both route segments are required; onlySchedule is bound from the URL text into a bool
        /// and passed to the service with the id.
        /// </summary>
        [HttpGet]
        [Route("CheckCategoryDeleted/{id}/{onlySchedule}")]
        [Authorize]
        [ProducesResponseType(typeof(int), StatusCodes.Status200OK)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> CheckCategoryDeleted(int id, bool onlySchedule)
        {
            try
            {
                return new OkObjectResult(await _wfManagementService.CheckCategoryDeleted(id, onlySchedule));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet("persistencedetails/{wfGuid}")]
        [ProducesResponseType(typeof(List<PersistanceLogDto>), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(List<PersistanceLogDto>), StatusCodes.Status400BadRequest)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetPersistenceDetailsAsync(string wfGuid)
        {
            try
            {
                // Only a null guid is rejected, with an empty 400; empty or malformed strings
                // reach the service unchanged.
                if (wfGuid == null)
                {
                    return BadRequest();
                }

                // The service result is returned as the body, which the attributes document as a
                // list of persistence log entries.
                return new OkObjectResult(await _wfManagementService.GetPersistenceDetailsAsync(wfGuid));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetSessionConfiguration/{clientId}")]
        [Authorize]
        [ProducesResponseType(typeof(HideSessionOptionVM), StatusCodes.Status200OK)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetSessionConfiguration(int clientId)
        {
            try
            {
                // Reads the session-hiding options stored for the client id in the route.
                var res = await _settingsService.GetSessionConfiguration(clientId);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("SetSessionConfiguration/{clientId}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(bool), StatusCodes.Status400BadRequest)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> SetSessionConfiguration([FromBody]HideSessionOptionVM model, int clientId)
        {
            try
            {
                // The options come from the JSON body and the client id from the route; a missing
                // or unparseable body binds to null and gets an empty 400 here.
                if (model == null)
                {
                    return BadRequest();
                }

                // The response body is whatever the settings service returns for the save,
                // documented as a bool.
                var res = await _settingsService.SetSessionConfiguration(model, clientId);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// This lookup uses POST so the user object can travel in the request body.
        /// </summary>
        [HttpPost]
        [Route("GetUserSessionConfiguration/{clientId}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(bool), StatusCodes.Status400BadRequest)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetUserSessionConfiguration([FromBody]UserVM user, int clientId)
        {
            try
            {
                if (user == null)
                {
                    return BadRequest();
                }
                // The user object and the client id from the route are handed together to the
                // user-management service.
                var res = await _usermanagementService.GetUserSessionConfiguration(user, clientId);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("GetActivityStates")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowState>), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(List<WorkflowState>), StatusCodes.Status400BadRequest)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetActivityStates([FromBody]string guid)
        {
            try
            {
                if (guid == null)
                {
                    // A null guid gets an empty 400 before any service call.
                    return BadRequest();
                }

                return new OkObjectResult(await _wfManagementService.GetActivityStates(guid));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        [HttpPost]
        [Route("GetWorkflowTimestamps")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), StatusCodes.Status200OK)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetWorkflowTimestamps()
        {
            try
            {
                // Passes false to the service's flag parameter; the searcher action below calls
                // the overload that takes a display name.
                var list = await _wfManagementService.GetWorkflowTimestamps(false);

                return new OkObjectResult(list);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("GetWorkflowTimestampsSearcher")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), StatusCodes.Status200OK)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetWorkflowTimestampsSearcher([FromBody]string displayName)
        {
            try
            {
                // displayName is not checked for null, so a missing body is passed straight to the
                // service.
                var list = await _wfManagementService.GetWorkflowTimestamps(displayName);

                return new OkObjectResult(list);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("GetActiveWorkflowTimestamps")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), StatusCodes.Status200OK)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetActiveWorkflowTimestamps()
        {
            try
            {
                // Same shape as GetWorkflowTimestamps but asks the service only for active
                // timestamps, again with the flag set to false.
                var list = await _wfManagementService.GetActiveWorkflowTimestamps(false);

                return new OkObjectResult(list);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [Route("GetObjectTranslations")]
        [HttpPost]
        [Authorize]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> GetObjectTranslations([FromBody]TranslationObject model)
        {
            // model is not null-checked, so a missing body throws when ForUser is read, and that
            // exception is rethrown as a FlowsterException.
            try
            {
                // The current user's language is looked up only when ForUser is true; otherwise
                // the LanguageId sent by the client is used as is.
                if(model.ForUser == true)
                {
                    var languageId = await _usermanagementService.GetUserLanguageId();
                    // A null language id from the service leaves the client-supplied LanguageId in
                    // place instead of clearing it.
                    if (languageId != null) model.LanguageId = languageId;
                }

                // The model, possibly with its LanguageId replaced, is what the workflow service
                // translates.
                var res = await _wfManagementService.GetObjectTranslations(model);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [ApiExplorerSettings(IgnoreApi = true)]
        [HttpGet]
        [Route("GetAdminCategories/{userId}/{includeSnippetCategories}")]
        [Authorize]
        public async Task<IActionResult> GetAdminCategories(int userId, bool includeSnippetCategories = true)
        {
            try
            {
                //CheckCPU usage to not overload the HTTP (if DB is failed and we request the same DTO)
                Process p = Process.GetCurrentProcess();
                // The counter reads this process's "% Processor Time" by process name;
                // PerformanceCounter is a Windows performance-counter API.
                PerformanceCounter cpuCounter = new PerformanceCounter("Process", "% Processor Time", p.ProcessName);
                // A rate counter needs two samples, so the first NextValue call returns 0 and
                // serves to prime the counter for later reads.
                double cpu = cpuCounter.NextValue();
                // The primed counter is handed to CheckCPUUsageAndSleepThread before the category
                // query runs, so that check happens before any database work.
                CheckCPUUsageAndSleepThread(cpuCounter);

                // includeSnippetCategories comes from the route; its default of true matters only
                // if the method is called directly.
                var res = await _usermanagementService.GetAdminCategories(userId, includeSnippetCategories);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [ProducesResponseType(typeof(bool), StatusCodes.Status200OK)]
        [HttpGet]
        [Route("GetInfoElementsForCategory/{id}")]
        [Authorize]
        [DefaultFlowsterHeaders]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> GetInfoElementsForCategory(int id)
        {
            try
            {
                // Returns the info elements of the category id in the route as the response body.
                var res = await this._wfManagementService.GetInfoElementsForCategory(id);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("GetInfoElementsForCategoryByUser")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), StatusCodes.Status400BadRequest)]
        [DefaultFlowsterHeaders]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> GetInfoElementsForCategoryByUser([FromBody]CategoryUserVM catInfo)
        {
            try
            {
                // A null body gets an empty 400 before the view model's fields are read.
                if (catInfo == null)
                {
                    return BadRequest();
                }

                // The view model's fields are passed to the service as positional arguments, so
                // they must stay in this order: category id, user id, username, domain, admin
                // flag.
                var infoElementsData = await this._usermanagementService.GetInfoElementsForCategoryByUser(catInfo.CategoryId, catInfo.UserId, catInfo.Username, catInfo.Domain, catInfo.IsAdmin);

                return new OkObjectResult(infoElementsData);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [ProducesResponseType(typeof(bool), StatusCodes.Status200OK)]
        [HttpGet]
        [Route("GetInfoElement/{id}")]
        [Authorize]
        [DefaultFlowsterHeaders]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> GetInfoElement(int id)
        {
            try
            {
                // Looks up a single info element by the id in the route.
                var res = await this._wfManagementService.GetInfoElement(id);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [ProducesResponseType(typeof(bool), StatusCodes.Status200OK)]
        [HttpPost]
        [Route("CreateInfoElement")]
        [Authorize]
        [DefaultFlowsterHeaders]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> CreateInfoElement([FromBody] WorkflowInfoElementDto infoElement)
        {
            try
            {
                // The posted element goes to the service without a null or content check, and the
                // service's result is returned as the body.
                var res = await this._wfManagementService.AddInfoElement(infoElement);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [ProducesResponseType(typeof(bool), StatusCodes.Status200OK)]
        [HttpPost]
        [Route("EditInfoElement")]
        [Authorize]
        [DefaultFlowsterHeaders]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> EditInfoElement([FromBody] WorkflowInfoElementDto infoElement)
        {
            try
            {
                // Updates an element from the posted body; which element is updated is decided by
                // the service from the DTO's own data.
                var res = await this._wfManagementService.EditInfoElement(infoElement);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [ProducesResponseType(typeof(bool), StatusCodes.Status200OK)]
        [HttpDelete]
        [Route("DeleteInfoElement/{id}")]
        [Authorize]
        [DefaultFlowsterHeaders]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> DeleteInfoElement(int id)
        {
            try
            {
                // Deletion uses the id from the route, and the service's result is returned as the
                // body.
                var res = await this._wfManagementService.DeleteInfoElement(id);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [ProducesResponseType(typeof(bool), StatusCodes.Status200OK)]
        [HttpPost]
        [Route("MoveInfoElement/{id}/{categoryId}")]
        [Authorize]
        [DefaultFlowsterHeaders]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> MoveInfoElement(int id, int categoryId)
        {
            try
            {
                // Moves the element with the first route id into the category with the second
                // route id.
                var res = await this._wfManagementService.MoveInfoElement(id, categoryId);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("IsWorkflowTimestampActive/{timestampId}")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> IsWorkflowTimestampActive(int timestampId)
        {
            // This check runs before the try block, so it returns a plain 400 and is never
            // wrapped; for example -1 is rejected, while 0 and any larger id reach the service.
            if (timestampId < 0)
            {
                return BadRequest();
            }

            try
            {
                // The service answers whether the timestamp is active, and that bool is returned
                // with a 200.
                bool isActive = await this._wfManagementService.IsWorkflowTimestampActive(timestampId);

                return new OkObjectResult(isActive);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}
