/*
 * Exposes authorized HTTP endpoints that administer clients, agents, client and agent settings,
 * runtimes, runtime groups, workflow display and version names, and approval workflows. Most
 * actions first reject a null body or a negative id with an empty 400, then await one call on
 * either _settingsService or _wfManagementService and wrap its result in a 200 response. These two
 * service fields are the only state the actions share, and no action depends on another having run
 * first. The two name-deletion actions also build an acting-user string from request headers. The
 * approval actions rethrow any exception as FlowsterException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    public partial class TasksController : Controller
    {
        #region API methods
        [HttpPost]
        [Route("UpdateClientRights")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> UpdateClientRights([FromBody]ClientRightsVM clientRights)
        {
            // A body that binds to null is turned away with an empty 400 before the service is
            // called. Only the view model itself is checked, so a null Users or Groups list still
            // reaches Enumerable.Cast, which throws ArgumentNullException on a null source.
            if (clientRights == null)
            {
                return BadRequest();
            }

            // Cast<GroupUserBaseDto>() changes only the static element type so users and groups
            // can be passed as the base type the service takes. It throws InvalidCastException if
            // an element is not a GroupUserBaseDto.
            var res = await _settingsService.UpdateClientRights(clientRights.ClientId, clientRights.Users.Cast<GroupUserBaseDto>().ToList(), clientRights.Groups.Cast<GroupUserBaseDto>().ToList());
            return new OkObjectResult(res);
        }

        [HttpPost]
        [Route("EditRuntimeGroup")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> EditRuntimeGroup([FromBody]RuntimeGroupDto group)
        {
            if (group == null)
            {
                return BadRequest();
            }

            // Whatever the service returns, including false, is sent as a 200 body. A 400 comes
            // only from the null check above.
            var res = await _wfManagementService.EditRuntimeGroup(group);
            return new OkObjectResult(res);
        }

        [HttpPost]
        [Route("CheckRuntimeGroupNameExists")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> CheckRuntimeGroupNameExists([FromBody]RuntimeGroupDto group)
        {
            if (group == null)
            {
                return BadRequest();
            }

            // Takes a whole RuntimeGroupDto, not just a name, and forwards it unchanged. The 200
            // body carries the service's answer.
            var res = await _wfManagementService.CheckRuntimeGroupNameExists(group);
            return new OkObjectResult(res);
        }

        [HttpPost]
        [Route("EditRuntime")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> EditRuntime([FromBody]RuntimeBindingDto runtime)
        {
            if (runtime == null)
            {
                return BadRequest();
            }

            // Same pattern as EditRuntimeGroup, applied to a single runtime binding.
            var res = await _wfManagementService.EditRuntime(runtime);
            return new OkObjectResult(res);
        }

        [HttpPost]
        [Route("EditDisplayName")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> EditDisplayName([FromBody] WorkflowDisplayNameDto model)
        {
            // There is no null check here, so a missing or unreadable body is passed to the
            // service as null.
            bool res = await _wfManagementService.EditDisplayName(model);
            return new OkObjectResult(res);
        }

        [HttpDelete]
        [Route("DeleteDisplayName/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> DeleteDisplayName(int id)
        {
            // Zero passes this check and is forwarded. For example, id 0 reaches the service,
            // while id -1 returns 400.
            if (id < 0)
            {
                return BadRequest();
            }

            // Header lookups return StringValues, which is empty when the header is absent.
            // Repeated headers format as their values joined with commas.
            var user = Request.Headers["UserName"];
            var domain = Request.Headers["Domain"];

            bool res = await _wfManagementService.DeleteWorkflowDisplayName(id, string.Format("{0}\\{1}", domain, user));
            return new OkObjectResult(res);
        }

        [HttpPost]
        [Route("EditVersionName")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> EditVersionName([FromBody] EditVersion editVersion)
        {
            // There is no null check, so a null EditVersion is handed straight to the service.
            var res = await _wfManagementService.EditVersionName(editVersion);
            return new OkObjectResult(res);
        }

        [HttpDelete]
        [Route("DeleteVersionName/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> DeleteVersionName(int id)
        {
            // The same non-negative rule as DeleteDisplayName applies, so id 0 is accepted.
            if (id < 0)
            {
                return BadRequest();
            }

            var user = Request.Headers["UserName"];
            var domain = Request.Headers["Domain"];

            // The actor string is built from the UserName and Domain headers in the same way as in
            // DeleteDisplayName.
            bool res = await _wfManagementService.DeleteWorkflowVersion(id, string.Format("{0}\\{1}", domain, user));
            return new OkObjectResult(res);
        }

        [HttpDelete]
        [Route("RemoveRuntime/{runtimeId}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> RemoveRuntime(int runtimeId)
        {
            // Only negative ids are rejected; 0 and positive ids reach RemoveRuntime.
            if (runtimeId < 0)
            {
                return BadRequest();
            }
            var res = await _wfManagementService.RemoveRuntime(runtimeId);
            return new OkObjectResult(res);
        }

        [HttpDelete]
        [Route("RemoveRuntimeGroup/{groupId}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> RemoveRuntimeGroup(int groupId)
        {
            // Only negative ids are rejected; 0 and positive ids reach RemoveRuntimeGroup.
            if (groupId < 0)
            {
                return BadRequest();
            }
            var res = await _wfManagementService.RemoveRuntimeGroup(groupId);
            return new OkObjectResult(res);
        }

        [HttpGet]
        [Route("GetClientsData")]
        [Authorize]
        [ProducesResponseType(typeof(Infrastructure.Classes.Client), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetClientsData()
        {
            // Returns the full client list with no filtering or paging in this action.
            List<Infrastructure.Classes.Client> list = await _settingsService.GetClientsData();
            // Uses JsonResult with its own serializer settings instead of OkObjectResult.
            // TypeNameHandling.All writes a $type entry for every object and collection, so a
            // Newtonsoft client with matching settings can rebuild the exact runtime types.
            return new JsonResult(list, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All
            });
        }

        [HttpPost]
        [Route("InsertAgent")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> InsertAgent([FromBody]AgentInfoVM agentInfo)
        {
            if (agentInfo == null)
            {
                return BadRequest();
            }

            // The argument order is Description, Hash, Name, ClientId, which differs from the
            // order of the view model's properties. Keep it aligned with the service signature
            // when editing.
            var result = await _settingsService.InsertAgent(agentInfo.Description, agentInfo.Hash, agentInfo.Name, agentInfo.ClientId);

            return new OkObjectResult(result);
        }

        /// <summary>
        /// With no route template and simple-typed parameters, agentId and clientId bind from the
        /// query string. A missing value binds as 0 rather than causing a 400.
        /// </summary>
        [HttpDelete]
        [Route("DeleteAgent")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> DeleteAgent(int agentId, int clientId)
        {
            // There is no validation here, so any pair of ids, including 0 or negatives, reaches
            // DeleteAgent.
            var result = await _settingsService.DeleteAgent(agentId, clientId);

            return new OkObjectResult(result);
        }

        [HttpPost]
        [Route("InsertNewClient")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> InsertNewClient([FromBody]ClientInfoVM clientInfo)
        {
            if (clientInfo == null)
            {
                return BadRequest();
            }

            // The fifth argument is always 0 and the last is always an empty string, so callers of
            // this endpoint cannot set them. The five Show flags are forwarded in the same order
            // as the service parameters.
            var list = await _settingsService.InsertNewClient(clientInfo.Name, clientInfo.Description, clientInfo.Hash, 0, clientInfo.ShowSettings, clientInfo.ShowSecurity, clientInfo.ShowAgents, clientInfo.ShowConfiguration, clientInfo.ShowSession, "");

            return new OkObjectResult(list);
        }

        [HttpDelete]
        [Route("DeleteClient")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> DeleteClient(string clientName)
        {
            // Only a null name is rejected. An empty clientName from the query string passes
            // through to the service.
            if (clientName == null)
            {
                return BadRequest();
            }

            var list = await _settingsService.DeleteClient(clientName);

            return new OkObjectResult(list);
        }

        [HttpPost]
        [Route("DeleteWorkflowTimestamp")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> DeleteWorkflowTimestamp([FromBody]KeyValuePair<int, string> wfDetails)
        {
            // KeyValuePair is a struct, so there is no null check. Key is sent as the int argument
            // and Value as the string argument, without validation.
            var list = await _wfManagementService.DeleteWorkflowTimestamp(wfDetails.Key, wfDetails.Value);

            return new OkObjectResult(list);
        }

        [HttpPost]
        [Route("InsertNewSetting")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> InsertNewSetting([FromBody]SettingInfoVM settingInfo)
        {
            if (settingInfo == null)
            {
                return BadRequest();
            }

            // The last argument is fixed at 0 for every insert made through this endpoint. Id,
            // Name, Value and Description come from the body as given.
            var list = await _settingsService.InsertNewSetting(settingInfo.Id, settingInfo.Name, settingInfo.Value, settingInfo.Description, 0);

            return new OkObjectResult(list);
        }

        [HttpDelete]
        [Route("DeleteSetting")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> DeleteSetting(int clientId, string settingName)
        {
            // Both values come from the query string. A missing clientId binds as 0 and a missing
            // settingName as null, and neither case is checked here.
            var result = await _settingsService.DeleteSetting(clientId, settingName);

            return new OkObjectResult(result);
        }

        [HttpPost]
        [Route("UpdateClient")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> UpdateClient([FromBody]ClientInfoVM clientInfo)
        {
            if (clientInfo == null)
            {
                return BadRequest();
            }

            // Only Id, Name and Description are used, so Hash and the Show flags on ClientInfoVM
            // have no effect on an update.
            var result = await _settingsService.UpdateClient(clientInfo.Id, clientInfo.Name, clientInfo.Description);

            return new OkObjectResult(result);
        }

        [HttpPost]
        [Route("UpdateSetting")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> UpdateSetting([FromBody]UpdateSettingVM settingInfo)
        {
            if (settingInfo == null)
            {
                return BadRequest();
            }
            // OldName is forwarded next to the new SettingName, so a rename depends on the caller
            // supplying the name the setting currently has.
            var result = await _settingsService.UpdateSetting(settingInfo.ClientId, settingInfo.SettingName, settingInfo.SettingValue, settingInfo.SettingDescription, settingInfo.OldName);

            return new OkObjectResult(result);
        }

        [HttpPost]
        [Route("InsertAgentSetting")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> InsertAgentSetting([FromBody]AgentSetting setting)
        {
            if (setting == null)
            {
                return BadRequest();
            }
            // The AgentSetting body is handed to the service as a whole object, not split into
            // fields.
            var result = await _settingsService.InsertAgentSetting(setting);

            return new OkObjectResult(result);
        }

        /// <summary>
        /// Unlike the other deletions, this one is a POST with a JSON body, because the whole
        /// AgentSetting is sent to identify what to delete.
        /// </summary>
        [HttpPost]
        [Route("DeleteAgentSetting")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> DeleteAgentSetting([FromBody]AgentSetting setting)
        {
            if (setting == null)
            {
                return BadRequest();
            }
            var result = await _settingsService.DeleteAgentSetting(setting);

            return new OkObjectResult(result);
        }

        [HttpGet]
        [Route("GetAgentIdForName")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetAgentIdForName(string name)
        {
            if (name == null)
            {
                return BadRequest();
            }
            // A name that matches nothing returns whatever int the service yields, still with
            // status 200.
            var result = await _settingsService.GetAgentIdForName(name);

            return new OkObjectResult(result);
        }

        [HttpPost]
        [Route("UpdateAgent")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> UpdateAgent([FromBody]Infrastructure.Classes.Agent agent)
        {
            if (agent == null)
            {
                return BadRequest();
            }
            // Takes the agent model directly rather than a view model and forwards it unchanged.
            var result = await _settingsService.UpdateAgent(agent);

            return new OkObjectResult(result);
        }

        [HttpPost]
        [Route("UpdateAgentSetting")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> UpdateAgentSetting([FromBody]AgentSettingInfoVM agentSetting)
        {
            if (agentSetting == null)
            {
                return BadRequest();
            }
            // Only the wrapper is null-checked. A null agentSetting.setting inside a non-null body
            // still reaches the service together with OldName.
            var result = await _settingsService.UpdateAgentSetting(agentSetting.setting, agentSetting.OldName);

            return new OkObjectResult(result);
        }

        [HttpGet]
        [Route("GetApprovalDetailsWorkflows/{actionTimestampId}")]
        [Authorize]
        [ProducesResponseType(typeof(List<ApprovalDetailsVM>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetApprovalDetailsWorkflows(int actionTimestampId)
        {
            try
            {
                // The id is forwarded without a range check, and the resulting list is returned as
                // a 200.
                var result = await _wfManagementService.GetApprovalDetailsWorkflows(actionTimestampId);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                // Any failure, including one already of a more specific type, is rewrapped as
                // FlowsterException. The message is copied and the original exception is kept as
                // the inner exception.
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("SetApprovalWorkflow")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> SetApprovalWorkflow([FromBody] ApprovalMappingDto approvalMappingDto)
        {
            try
            {
                // The null check sits inside the try, but returning BadRequest raises no
                // exception, so the catch does not rewrap it.
                if (approvalMappingDto == null)
                {
                    return BadRequest();
                }
                var result = await _wfManagementService.SetApprovalWorkflow(approvalMappingDto);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                // Wraps service failures the same way as GetApprovalDetailsWorkflows, keeping the
                // original message and inner exception.
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpDelete]
        [Route("ResetApprovalWorkflow/{actionTimestampId}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> ResetApprovalWorkflow(int actionTimestampId)
        {
            try
            {
                // There is no id check, so negative or zero ids reach ResetApprovalWorkflow.
                var result = await _wfManagementService.ResetApprovalWorkflow(actionTimestampId);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                // Rewraps every failure as FlowsterException with the original as its inner
                // exception, matching the other approval actions.
                throw new FlowsterException(e.Message, e);
            }
        }
        #endregion
    }
}
