/*
 * Serves the web workflow designer: each authorized endpoint forwards its route or body values to
 * the workflow designer service and returns the result, wrapping any exception in
 * FlowsterException. Checkout guid endpoints set, list and delete checkout guids, with listing
 * keyed by user id, and SaveAndSubmitTemporaryWorkflow saves and submits one workflow.
 * GetTrackingWebDesigner is the one action that uses the workflow management service: it polls for
 * a pending workflow guid and then returns that workflow's tracking entries.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.WorkflowDesignerService.Interfaces;
using Newtonsoft.Json;
using Microsoft.Extensions.Configuration;

namespace RestApi.Controllers
{
    /// <summary>
    /// ApiController returns 400 on invalid model binding before an action runs, and Authorize
    /// requires an authenticated caller for every action.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = true)]
    [Authorize]
    public class WorkflowDesignerController : ControllerBase
    {
        private readonly IWorkflowDesignerService _workflowDesignerService;
        private IWFManagementService _wfManagementService;
        public WorkflowDesignerController(IWorkflowDesignerService workflowDesignerService, IWFManagementService wfManagementService)
        {
            _workflowDesignerService = workflowDesignerService;
            _wfManagementService = wfManagementService;
        }

        [HttpGet]
        [Route("GetWorkflowByTimestampId/{id}")]
        [Authorize]
        public async Task<IActionResult> GetWorkflowByTimestampId(int id)
        {
            try
            {
                var infoModel =  await _workflowDesignerService.GetWorkflowByTimestampId(id);

                // TypeNameHandling.All makes Newtonsoft.Json write a $type property for each
                // object, so the client receives concrete .NET type names along with the data.
                var settings = new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.All
                };
                return new JsonResult(infoModel, settings);
            }
            catch (Exception e)
            {
                // Failures are rethrown as FlowsterException carrying the original message and
                // inner exception, the same pattern every action except GetTrackingWebDesigner
                // follows.
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("SetCheckoutGuid")]
        public async Task<IActionResult> SetCheckoutGuid([FromBody]( string, int ) data)
        {
            try
            {
                var result = await _workflowDesignerService.SetCheckoutGuid(data.Item1, data.Item2);
                return Ok(result);                
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("GetCheckoutGuids")]
        public async Task<IActionResult> GetCheckoutGuids([FromBody] int userId)
        {
            try
            {
                var result = await _workflowDesignerService.GetCheckoutGuids(userId);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        [HttpPost]
        [Route("DeleteCheckoutGuid")]
        public async Task<IActionResult> DeleteCheckoutGuid([FromBody] string guid)
        {
            try
            {
                var result = await _workflowDesignerService.DeleteCheckoutGuid(guid);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        [HttpPost]
        [Route("SaveAndSubmitTemporaryWorkflow")]
        public async Task<IActionResult> SaveAndSubmitTemporaryWorkflow([FromBody]( string, int, string , int ) data)
        {
            try
            {
                int result = await _workflowDesignerService.SaveAndSubmitTemporaryWorkflow(data.Item1, data.Item2, data.Item3,data.Item4);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("GetTrackingWebDesigner")]
        public async Task<List<KeyValuePair<string, DateTime>>> GetTrackingWebDesigner([FromBody]( int, int, int ) data)
        {            
            bool waitData = true;
            string WorkflowGuid = "";
            // Polls GetPendingWorkflowGuid until it returns a non-blank guid, pausing 50 ms
            // between attempts with Thread.Sleep, which holds the request thread; the loop has no
            // other exit, so the request waits as long as no guid appears. Example: a guid that
            // shows up after 3 empty polls returns after about 150 ms plus the call times.
            while (waitData)
            {
                if (string.IsNullOrWhiteSpace(WorkflowGuid))
                {
                    WorkflowGuid = await _wfManagementService.GetPendingWorkflowGuid(data.Item1);
                    if (!string.IsNullOrWhiteSpace(WorkflowGuid))
                    {
                        waitData = false;
                        break;
                    }
                    System.Threading.Thread.Sleep(50);
                }                
            }

            // Unlike the other actions there is no try/catch, so exceptions here propagate
            // unwrapped; null goes in as the third argument.
            var res = await _wfManagementService.GetWorkflowTracking(WorkflowGuid, data.Item3, null);
            return res;
        }
        [HttpGet]
        [Route("GetGlobalVariables")]
        public async Task<IActionResult> GetGlobalVariables()
        {
            try
            {
                var result = await _workflowDesignerService.GetGlobalVariables();                
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetSnippets")]
        public async Task<IActionResult> GetSnippets()
        {
            try
            {
                var result = await _workflowDesignerService.GetSnippets();
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetParameterGroups")]
        public async Task<IActionResult> GetParameterGroups()
        {
            try
            {
                var result = await _workflowDesignerService.GetParameterGroups();
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetApprovalRoles")]
        public async Task<IActionResult> GetApprovalRoles()
        {
            try
            {
                var result = await _workflowDesignerService.GetApprovalRoles();
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        [HttpPost]
        [Route("GetXamlSourceFromJSON")]
        public async Task<IActionResult> GetXamlSourceFromJSON([FromBody] string jsonSource)
        {
            try
            {
                // The JSON source arrives as one JSON string in the body, and the XAML the service
                // builds from it is returned with 200.
                var result = await _workflowDesignerService.GetXamlSourceFromJSON(jsonSource);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }        
    }

}
