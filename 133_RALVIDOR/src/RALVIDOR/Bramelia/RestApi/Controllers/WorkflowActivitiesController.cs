using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner;
using Microsoft.AspNetCore.Mvc;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    /// <summary>
    /// Methods from this controller handle all requests for WF Activities (load from DLL, get Icons).
    /// </summary>
    [Produces("application/json")]
    [Route("api/[controller]")]
    [Microsoft.AspNetCore.Authorization.Authorize]
    public class WorkflowActivitiesController : Controller
    {
        private readonly IWorkflowActivitiesService _workflowActivitiesService;

        /// <summary>
        /// Constructor.
        /// </summary>
        public WorkflowActivitiesController(IWorkflowActivitiesService workflowActivitiesService)
        {
            this._workflowActivitiesService = workflowActivitiesService;
        }

        /// <summary>
        /// Returns all activities loaded from dlls.
        /// </summary>        
        /// <returns>Success if method is ok.</returns>
        /// <response code="200">Method successful.</response>
        /// <response code="400">Error occurred.</response>        
        [HttpPost]
        [Route("GetLoadedActivities")]
        public async Task<IActionResult> GetLoadedActivities([FromBody]string path)
        {
            try
            {
                List<ActivityJSTreeModel> activities = await _workflowActivitiesService.GetLoadedActivities(path);
                return Ok(activities);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        /// <summary>
        /// Returns the activity icon.
        /// </summary>        
        /// <returns>Success if method is ok.</returns>
        /// <response code="200">Method successful.</response>
        /// <response code="400">Error occurred.</response>        
        [HttpPost]
        [Route("GetActivityIcon")]
        public async Task<IActionResult> GetActivityIcon([FromBody]string id)
        {
            try
            {
                byte[] activities = await _workflowActivitiesService.GetActivityIcon(id);
                return Ok(activities);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the full path of the searched activity
        /// </summary>        
        /// <returns>Success if method is ok.</returns>
        /// <response code="200">Method successful.</response>
        /// <response code="400">Error occurred.</response>        
        [HttpPost]
        [Route("GetSearchParentNodes")]
        public async Task<IActionResult> GetSearchParentNodes([FromBody]string str)
        {
            try
            {
                List<string> activities = await _workflowActivitiesService.GetSearchParentNodes(str);
                return Ok(activities);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the properties of the activity
        /// </summary>        
        /// <returns>Success if method is ok.</returns>
        /// <response code="200">Method successful.</response>
        /// <response code="400">Error occurred.</response>        
        [HttpPost]
        [Route("GetActivityProperties")]
        public async Task<IActionResult> GetActivityProperties([FromBody]string fullAssemblyName)
        {
            try
            {
                object activity = await _workflowActivitiesService.GetActivityProperties(fullAssemblyName);
                return Ok(activity);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}
