/*
 * Exposes workflow parameter management over HTTP under api/Parameters. Each action checks its
 * route value or request body, passes it to IParametersManagementService, and wraps the service's
 * result in an object result. Checks are limited to rejecting negative integer ids and null bodies
 * with an empty 400; everything else is left to the service. Most actions catch any exception and
 * rethrow it as a FlowsterException with the same message and inner exception, while the
 * data-source getters and several other actions let service exceptions propagate unchanged.
 * InsertParameters is the only action that also uses the workflow management service, to write a
 * history log entry after the insert.
 */
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RestApi.Controllers
{
    /// <summary>
    /// The [controller] token resolves to "Parameters", so every action route below is appended to
    /// api/Parameters, for example GET api/Parameters/GetParameterGroups/5. The class-level
    /// [Authorize] applies to every action, including the one that has no attribute of its own.
    /// </summary>
    [Route("api/[controller]")]
    [Authorize]
    public class ParametersController : Controller
    {
        /// <summary>
        /// Set once in the constructor and used by every action; the controller holds the service
        /// for the lifetime of the controller instance.
        /// </summary>
        private IParametersManagementService _parametersManagementService;
        /// <summary>
        /// Used only by InsertParameters, to record a history entry once parameters have been
        /// inserted.
        /// </summary>
        private IWFManagementService _wfManagementService;

        /// <summary>
        /// Both services are supplied by dependency injection and stored unchanged; neither
        /// argument is checked for null here.
        /// </summary>
        public ParametersController(IParametersManagementService parametersManagementService, IWFManagementService wfManagementService)
        {
            _parametersManagementService = parametersManagementService;
            _wfManagementService = wfManagementService;
        }

        /// <summary>
        /// Declared virtual, like the next two actions, so a derived controller can override it and
        /// keep the same route.
        /// </summary>
        [HttpGet]
        [Route("GetParameterGroups/{timestampId}")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowParameterGroupDto>), 200)]
        [ProducesResponseType(typeof(List<WorkflowParameterGroupDto>), 400)]
        [DefaultFlowsterHeaders]
        public virtual async Task<IActionResult> GetParameterGroups(int timestampId)
        {
            try {
                // Only negative values are rejected, so 0 still reaches the service. Without
                // [ApiController], a segment that is not an integer does not cause an automatic
                // 400; the parameter falls back to 0 and the call goes through.
                if (timestampId < 0) {
                    return BadRequest();
                }


                // Returns whatever groups the service finds for the timestamp, and an empty or
                // null result is still sent as 200.
                var res = await _parametersManagementService.GetWFParameterGroups(timestampId);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                // Any failure, including one from the service, is rewrapped with the original
                // message and inner exception. The BadRequest return above sits inside the try but
                // throws nothing, so it is not affected.
                throw new FlowsterException(e.Message, e); ;
            }
        }

	/// <summary>
	/// Has no [Authorize] of its own but is still protected by the class-level attribute. The icon
	/// comes back as a byte array in a 200 response.
	/// </summary>
	[HttpGet]
        [Route("GetParameterGroupIconById/{id}")]
        [ProducesResponseType(typeof(byte[]), 200)]
        [ProducesResponseType(typeof(byte[]), 400)]
        [DefaultFlowsterHeaders]
        public virtual async Task<IActionResult> GetParameterGroupIconById(int id)
        {
            try {
                // An id of 0 passes this check. Only ids of -1 and below get the empty 400.
                if (id < 0) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.GetParameterGroupIconById(id);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }

        /// <summary>
        /// This is a GET that changes state: the two ids in the path are passed to the service,
        /// which assigns the parameter to the group.
        /// </summary>
        [HttpGet]
        [Route("AssignParameterGroup/{parameterId}/{parameterGroupId}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public virtual async Task<IActionResult> AssignParameterGroup(int parameterId, int parameterGroupId)
        {
            try {
                // Only parameterId is range-checked. parameterGroupId is passed through as is, so
                // a negative group id reaches the service.
                if (parameterId < 0) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.AssignParameterGroup(parameterId, parameterGroupId);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }
        

        /// <summary>
        /// The group is bound from the JSON body. Without [ApiController], a body that cannot be
        /// read binds to null, which the check below turns into a 400.
        /// </summary>
        [HttpPost]
        [Route("CreateParameterGroup")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> CreateParameterGroup([FromBody] WorkflowParameterGroupDto group)
        {
            try {
                // A null body yields an empty 400. Field-level checks on the DTO are left to the
                // service.
                if (group == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.CreateParameterGroup(group);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// Same input contract as CreateParameterGroup. Which stored group gets edited is decided
        /// by the service from the DTO's contents.
        /// </summary>
        [HttpPost]
        [Route("EditParameterGroup")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> EditParameterGroup([FromBody] WorkflowParameterGroupDto group)
        {
            try {
                if (group == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.EditParameterGroup(group);
                return new OkObjectResult(res);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// loadSource is a bool route segment. Because there is no route constraint, a value that
        /// cannot be parsed binds as false rather than failing to match.
        /// </summary>
        [HttpGet]
        [Route("GetParameterValues/{id}/{loadSource}")]
        [Authorize]
        [ProducesResponseType(typeof(WorkflowParameterDto), 200)]
        [ProducesResponseType(typeof(WorkflowParameterDto), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetParameterValues(int id, bool loadSource)
        {
            try {
                if (id < 0) {
                    return BadRequest();
                }

                // Both the id and the loadSource flag go to the service unchanged, and the result
                // is returned as 200 even if it is null.
                var res = await _parametersManagementService.GetParameterValues(id, loadSource);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// Takes a whole list of parameters in one body. An empty list is not null, so it passes
        /// the check and reaches the service.
        /// </summary>
        [HttpPost]
        [Route("CopyParameters")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> CopyParameters([FromBody] List<WorkflowParameterDto> wfParameters)
        {
            try {
                if (wfParameters == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.CopyParameters(wfParameters);
                return new OkObjectResult(res);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// Updates a single parameter DTO taken from the body. The service's bool result is
        /// returned as 200 whether it is true or false.
        /// </summary>
        [HttpPost]
        [Route("UpdateParameter")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> UpdateParameter([FromBody] WorkflowParameterDto wfParameter)
        {
            try {
                if (wfParameter == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.UpdateParameter(wfParameter);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// The route name SaveWorkflowParameterValues differs from the C# method name, so clients
        /// must call the route path, not the method name.
        /// </summary>
        [HttpPost]
        [Route("SaveWorkflowParameterValues")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> SaveWFParameterConfigs([FromBody] WorkflowParameterEditVM wfParameter)
        {
            try {
                if (wfParameter == null) {
                    return BadRequest();
                }

                // The second argument is always null from this endpoint, so the service runs its
                // path for that argument being absent.
                var res = await _parametersManagementService.SaveWFParameterConfigs(wfParameter, null);
                return new OkObjectResult(res);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// The order of ids in the body list is forwarded as is. How positions map to order indexes
        /// is decided by the service.
        /// </summary>
        [HttpPost]
        [Route("UpdateParameterGroupsOrderIndex")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> UpdateParameterGroupsOrderIndex([FromBody] List<int> groupIds)
        {
            try {
                if (groupIds == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.UpdateParameterGroupsOrderIndex(groupIds);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// The service result is a KeyValuePair&lt;string, string&gt;, which is serialized as an
        /// object with Key and Value properties.
        /// </summary>
        [HttpGet]
        [Route("GetSelectedParameterDataSourceName/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(KeyValuePair<string, string>), 200)]
        [ProducesResponseType(typeof(KeyValuePair<string, string>), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetSelectedParameterDataSourceName(int id)
        {
            try {
                if (id < 0) {
                    return BadRequest();
                }

                var result = await _parametersManagementService.GetSelectedParameterDataSourceName(id);
                return new OkObjectResult(result);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// No range check or try/catch here, unlike most actions. Any timestamp id, including a
        /// negative one, reaches the service, and its exceptions are not rewrapped.
        /// </summary>
        [HttpGet]
        [Route("GetParametersCustomGUI/{timestampId}")]
        [Authorize]
        [ProducesResponseType(typeof(string), 200)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetParametersCustomGUI(int timestampId)
        {
            var result = await _parametersManagementService.GetParametersCustomGUI(timestampId);
            // An ObjectResult with no status code set, so the response status is left to the
            // framework's default rather than stated explicitly as OkObjectResult does.
            return new ObjectResult(result);
        }


        /// <summary>
        /// The bool route constraint with default false means POST api/Parameters/ApplyProfile
        /// gives false. A last segment that is not a bool does not match this route.
        /// </summary>
        [HttpPost]
        [Route("ApplyProfile/{isFromDesigner:bool=false}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> ApplyProfile([FromBody] WorkflowProfileDto profile, bool isFromDesigner = false)
        {
            // This is the only check here; there is no try/catch, so exceptions from ApplyProfile
            // propagate unwrapped.
            if (profile == null) {
                return BadRequest();
            }

            // isFromDesigner comes from the route segment and is passed to the service together
            // with the profile.
            var result = await _parametersManagementService.ApplyProfile(profile, isFromDesigner);
            return new ObjectResult(result);
        }


        /// <summary>
        /// The body is a four-item tuple bound by property name (Item1 to Item4). Only a null body
        /// is rejected; null strings inside it still reach the service.
        /// </summary>
        [HttpPost]
        [Route("UpdateGlobalVariableNameForParameters")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> UpdateGlobalVariableNameForParameters([FromBody] Tuple<string, string, int, int> globalVariable)
        {
            if (globalVariable == null) {
                return BadRequest();
            }

            // The tuple items are passed in position order, so Item1 to Item4 must line up with
            // the service method's four parameters.
            var result = await _parametersManagementService.UpdateGlobalVariableNameForParameters(globalVariable.Item1, globalVariable.Item2, globalVariable.Item3, globalVariable.Item4);
            return new ObjectResult(result);
        }


        /// <summary>
        /// This action and the data-source getters that follow all share one pattern: reject
        /// negative ids with an empty 400, then return the service's DTO as 200 without a
        /// try/catch.
        /// </summary>
        [HttpGet]
        [Route("GetSQLDataSource/{paramId}")]
        [Authorize]
        [ProducesResponseType(typeof(WfParameterSQLDataSourceDto), 200)]
        [ProducesResponseType(typeof(WfParameterSQLDataSourceDto), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetSQLDataSource(int paramId)
        {
            // paramId 0 is allowed through, and only negative values stop the call before it
            // reaches the service.
            if (paramId < 0) {
                return BadRequest();
            }

            var result = await _parametersManagementService.GetSQLDataSource(paramId);
            return new OkObjectResult(result);
        }


        /// <summary>
        /// Same contract as GetSQLDataSource; only the service method and the returned DTO type
        /// differ.
        /// </summary>
        [HttpGet]
        [Route("GetVMDataSource/{paramId}")]
        [Authorize]
        [ProducesResponseType(typeof(WfParameterVMPickerDataSourceDto), 200)]
        [ProducesResponseType(typeof(WfParameterVMPickerDataSourceDto), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetVMDataSource(int paramId)
        {
            if (paramId < 0) {
                return BadRequest();
            }

            var result = await _parametersManagementService.GetVMDataSource(paramId);
            return new OkObjectResult(result);
        }


        /// <summary>
        /// Same contract as the other data-source getters, returning the host picker's data-source
        /// DTO.
        /// </summary>
        [HttpGet]
        [Route("GetVmwareHostPickerDataSource/{paramId}")]
        [Authorize]
        [ProducesResponseType(typeof(WfParameterVMwareHostPickerDataSourceDto), 200)]
        [ProducesResponseType(typeof(WfParameterVMwareHostPickerDataSourceDto), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetVmwareHostPickerDataSource(int paramId)
        {
            if (paramId < 0) {
                return BadRequest();
            }

            var result = await _parametersManagementService.GetVmwareHostPickerDataSource(paramId);
            return new OkObjectResult(result);
        }


        /// <summary>
        /// Same contract as the other data-source getters, returning a WfParameterPowershellDto.
        /// </summary>
        [HttpGet]
        [Route("GetPSDataSource/{paramId}")]
        [Authorize]
        [ProducesResponseType(typeof(WfParameterPowershellDto), 200)]
        [ProducesResponseType(typeof(WfParameterPowershellDto), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetPSDataSource(int paramId)
        {
            if (paramId < 0) {
                return BadRequest();
            }

            var result = await _parametersManagementService.GetPSDataSource(paramId);
            return new OkObjectResult(result);
        }


        /// <summary>
        /// Returns a single data-source DTO for the parameter; GetADDataSources below returns a
        /// list for the same parameter id.
        /// </summary>
        [HttpGet]
        [Route("GetADDataSource/{paramId}")]
        [Authorize]
        [ProducesResponseType(typeof(WfParameterADDatasourceDto), 200)]
        [ProducesResponseType(typeof(WfParameterADDatasourceDto), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetADDataSource(int paramId)
        {
            if (paramId < 0) {
                return BadRequest();
            }

            var result = await _parametersManagementService.GetADDataSource(paramId);
            return new OkObjectResult(result);
        }

        /// <summary>
        /// The result is a list. Whether it is empty or null when nothing matches depends on the
        /// service, and either is sent as 200.
        /// </summary>
        [HttpGet]
        [Route("GetADDataSources/{paramId}")]
        [Authorize]
        [ProducesResponseType(typeof(List<WfParameterADDatasourceDto>), 200)]
        [ProducesResponseType(typeof(List<WfParameterADDatasourceDto>), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetADDataSources(int paramId)
        {
            if (paramId < 0) {
                return BadRequest();
            }

            var result = await _parametersManagementService.GetADDataSources(paramId);
            return new OkObjectResult(result);
        }
        
        


        /// <summary>
        /// Same contract as the other data-source getters, returning a WfParameterSSHDto.
        /// </summary>
        [HttpGet]
        [Route("GetSSHDataSource/{paramId}")]
        [Authorize]
        [ProducesResponseType(typeof(WfParameterSSHDto), 200)]
        [ProducesResponseType(typeof(WfParameterSSHDto), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetSSHDataSource(int paramId)
        {
            if (paramId < 0) {
                return BadRequest();
            }

            var result = await _parametersManagementService.GetSSHDataSource(paramId);
            return new OkObjectResult(result);
        }


        /// <summary>
        /// Same contract as the other data-source getters, returning a WfParameterWMIDataSourceDto.
        /// </summary>
        [HttpGet]
        [Route("GetWMIDataSource/{paramId}")]
        [Authorize]
        [ProducesResponseType(typeof(WfParameterWMIDataSourceDto), 200)]
        [ProducesResponseType(typeof(WfParameterWMIDataSourceDto), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetWMIDataSource(int paramId)
        {
            if (paramId < 0) {
                return BadRequest();
            }

            var result = await _parametersManagementService.GetWMIDataSource(paramId);
            return new OkObjectResult(result);
        }

        /// <summary>
        /// Same contract as the other data-source getters, returning a
        /// WfParameterJavaScriptDataSourceDto.
        /// </summary>
        [HttpGet]
        [Route("GetJavaScriptDataSource/{paramId}")]
        [Authorize]
        [ProducesResponseType(typeof(WfParameterJavaScriptDataSourceDto), 200)]
        [ProducesResponseType(typeof(WfParameterJavaScriptDataSourceDto), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetJavaScriptDataSource(int paramId)
        {
            if (paramId < 0) {
                return BadRequest();
            }
            var result = await _parametersManagementService.GetJavaScriptDataSource(paramId);
            return new OkObjectResult(result);
        }

        /// <summary>
        /// Same contract as the other data-source getters, returning a
        /// WfParameterPythonDataSourceDto.
        /// </summary>
        [HttpGet]
        [Route("GetPythonDataSource/{paramId}")]
        [Authorize]
        [ProducesResponseType(typeof(WfParameterPythonDataSourceDto), 200)]
        [ProducesResponseType(typeof(WfParameterPythonDataSourceDto), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetPythonDataSource(int paramId)
        {
            if (paramId < 0) {
                return BadRequest();
            }
            var result = await _parametersManagementService.GetPythonDataSource(paramId);
            return new OkObjectResult(result);
        }


        /// <summary>
        /// A POST used for a read: the whole parameter DTO goes in the body and the result is an
        /// untyped object. There is no try/catch, so service exceptions are not rewrapped.
        /// </summary>
        [HttpPost]
        [Route("GetPreselectedValues")]
        [Authorize]
        [ProducesResponseType(typeof(object), 200)]
        [ProducesResponseType(typeof(object), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetPreselectedValues([FromBody] WorkflowParameterDto param)
        {
            if (param == null) {
                return BadRequest();
            }

            var result = await _parametersManagementService.GetPreselectedValues(param);
            return new OkObjectResult(result);
        }


        /// <summary>
        /// The body binds to a single string. An empty string is not null, so it passes the check
        /// and is sent to the service.
        /// </summary>
        [HttpPost]
        [Route("GetCleanedSource")]
        [Authorize]
        [ProducesResponseType(typeof(string), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetCleanedSource([FromBody] string source)
        {
            if (source == null) {
                return BadRequest();
            }

            var result = await _parametersManagementService.GetCleanedSource(source);
            return new OkObjectResult(result);
        }


        /// <summary>
        /// The view model in the body is handed to the service as is. The result is declared as a
        /// string-to-object dictionary, and only a null body is refused here.
        /// </summary>
        [HttpPost]
        [Route("DeserializeOldParameters")]
        [Authorize]
        [ProducesResponseType(typeof(Dictionary<string, object>), 200)]
        [ProducesResponseType(typeof(Dictionary<string, object>), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> DeserializeOldParameters([FromBody] DeserializeOldTypeVM oldTypeVM)
        {
            if (oldTypeVM == null) {
                return BadRequest();
            }

            var result = await _parametersManagementService.DeserializeOldParameters(oldTypeVM);
            return new OkObjectResult(result);
        }


        /// <summary>
        /// Both values come from the path. Without a route constraint, a triggerOnEmpty segment
        /// that cannot be parsed binds as false, so that value is what gets stored.
        /// </summary>
        [HttpPost]
        [Route("SetDependencyTriggerBehaviour/{id}/{triggerOnEmpty}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> SetDependencyTriggerBehaviour(int id, bool triggerOnEmpty)
        {
            if (id < 0) {
                return BadRequest();
            }

            var result = await _parametersManagementService.SetDependencyTriggerBehaviour(id, triggerOnEmpty);
            return new OkObjectResult(result);
        }


        /// <summary>
        /// Reads back the flag set by SetDependencyTriggerBehaviour for the same id and returns the
        /// service's bool as 200.
        /// </summary>
        [HttpGet]
        [Route("GetDependencyTriggerOnEmpty/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetDependencyTriggerOnEmpty(int id)
        {
            if (id < 0) {
                return BadRequest();
            }

            var result = await _parametersManagementService.GetDependencyTriggerOnEmpty(id);
            return new OkObjectResult(result);
        }


        /// <summary>
        /// An HTTP DELETE keyed by group id. A negative id gets an empty 400, and failures are
        /// rewrapped in FlowsterException.
        /// </summary>
        [HttpDelete]
        [Route("RemoveParameterGroup/{groupId}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> RemoveParameterGroup(int groupId)
        {
            try {
                if (groupId < 0) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.RemoveParameterGroup(groupId);
                return new OkObjectResult(res);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// A GET that changes state, reversing AssignParameterGroup for one parameter. Only the
        /// parameter id is needed because the service decides which group to clear.
        /// </summary>
        [HttpGet]
        [Route("UnassignParameterGroup/{parameterId}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> UnassignParameterGroup(int parameterId)
        {
            try {
                if (parameterId < 0) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.UnassignParameterGroup(parameterId);
                return new OkObjectResult(res);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// The view model carries the timestamp id, the layout data and a width, and these are
        /// forwarded as three separate arguments.
        /// </summary>
        [HttpPost]
        [Route("SaveParametersCustomGUI")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> SaveParametersCustomGUI([FromBody] ParametersCustomGuiVM details)
        {
            try {
                if (details == null) {
                    return BadRequest();
                }

                // The fields inside details are not checked, so a null Data or a zero GuiWidth
                // still reaches the service.
                var res = await _parametersManagementService.SaveParametersCustomGUI(details.TimestampId, details.Data, details.GuiWidth);
                return new OkObjectResult(res);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// Stores the visibility expression from the body. GetEvaluateExpression reads it back by
        /// parameter id.
        /// </summary>
        [HttpPost]
        [Route("SaveEvaluateVisibilityExpression")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> SaveEvaluateVisibilityExpression([FromBody] VisibilityExpressionVM visibilityVM)
        {
            try {
                if (visibilityVM == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.SaveEvaluateVisibilityExpression(visibilityVM);
                return new OkObjectResult(res);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// Stores the preselection from the body. GetPreselection reads it back by parameter id.
        /// </summary>
        [HttpPost]
        [Route("SavePreselection")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> SavePreselection([FromBody] PreselectionVM preselection)
        {
            try {
                if (preselection == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.SavePreselection(preselection);
                return new OkObjectResult(res);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// Returns the visibility view model for one parameter. Whether a parameter with no stored
        /// expression yields null is up to the service; either way the response is 200.
        /// </summary>
        [HttpGet]
        [Route("GetEvaluateExpression/{paramId}")]
        [Authorize]
        [ProducesResponseType(typeof(VisibilityExpressionVM), 200)]
        [ProducesResponseType(typeof(VisibilityExpressionVM), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetEvaluateExpression(int paramId)
        {
            try {
                if (paramId < 0) {
                    return BadRequest();
                }

                var result = await _parametersManagementService.GetEvaluateExpression(paramId);
                return new OkObjectResult(result);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// The route is given directly on [HttpGet] instead of a separate [Route], which produces
        /// the same path pattern as the other actions.
        /// </summary>
        [HttpGet("GetPreselection/{paramId}")]
        [Authorize]
        [ProducesResponseType(typeof(PreselectionVM), 200)]
        [ProducesResponseType(typeof(PreselectionVM), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetPreselection(int paramId)
        {
            try {
                if (paramId < 0) {
                    return BadRequest();
                }

                var result = await _parametersManagementService.GetPreselection(paramId);
                return new OkObjectResult(result);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// Saves the small info view model from the body. Only null is rejected, and the service's
        /// bool result is returned.
        /// </summary>
        [HttpPost]
        [Route("SaveParameterInfo")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> SaveParameterInfo([FromBody] ParameterSmallInfoVM info)
        {
            try {
                if (info == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.SaveParameterInfo(info);
                return new OkObjectResult(res);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// Each pair in the body is forwarded unchanged. Which of Key and Value is the parameter id
        /// and which is the index is decided by the service.
        /// </summary>
        [HttpPost]
        [Route("UpdateParametersOrderIndex")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> UpdateParametersOrderIndex([FromBody] List<KeyValuePair<int, int>> parameters)
        {
            try {
                if (parameters == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.UpdateParametersOrderIndex(parameters);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// The order of steps matters: parameters are inserted first, then a history entry is
        /// written. If logging throws, the insert has already happened but the client gets the
        /// rewrapped exception instead of the result.
        /// </summary>
        [HttpPost]
        [Route("InsertParameters")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> InsertParameters([FromBody] WorkflowTimestampDto timestamp)
        {
            try {
                if (timestamp == null) {
                    return BadRequest();
                }

                // The result is held until after the history log has been written, so the response
                // is sent only once both steps finish.
                var res = await _parametersManagementService.InsertParameters(timestamp);

                string user = GlobalData.Instance.DecodeUser(this.Request.Headers["UserName"]);
                var domain = this.Request.Headers["Domain"];
                // Reaches through timestamp.Parent.Parent for the workflow display-name id, so the
                // posted timestamp must carry both parent levels. The time recorded is
                // DateTime.Now, the server's local time.
                await _wfManagementService.AddWFHistoryLog(
                    timestamp.Parent.Parent.IdWorkflowDisplayName, timestamp.Id, DateTime.Now, $@"{domain}\{user}",
                    "Inserting parameters to timestamp '" + timestamp.Timestamp + "'.");
                
                // Returns the insert result; the history log call's outcome is not part of the
                // response.
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// Sends the timestamp to the service, which rebuilds the custom GUI, and returns the
        /// resulting string as 200.
        /// </summary>
        [HttpPost]
        [Route("RebuildCustomGUIAfterCheckIn")]
        [Authorize]
        [ProducesResponseType(typeof(string), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> RebuildCustomGUIAfterCheckIn([FromBody] WorkflowTimestampDto timestamp)
        {
            try {
                if (timestamp == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.RebuildCustomGUIAfterCheckIn(timestamp);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// Returns an int from the service, declared as the response type, rather than the bool
        /// most save actions return.
        /// </summary>
        [HttpPost]
        [Route("AddVirtualParameter")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddVirtualParameter([FromBody] WorkflowVirtualParameterVM virtualParameter)
        {
            try {
                if (virtualParameter == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.AddVirtualParameter(virtualParameter);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }

        /// <summary>
        /// Same body type as AddVirtualParameter, but it returns the service's bool result instead
        /// of an int.
        /// </summary>
        [HttpPost]
        [Route("EditVirtualParameter")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> EditVirtualParameter([FromBody] WorkflowVirtualParameterVM virtualParameter)
        {
            try {
                if (virtualParameter == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.EditVirtualParameter(virtualParameter);
                return new OkObjectResult(res);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// Fetches the test value stored for one id. GetTestValue, InsertTestValue and
        /// DeleteTestValue together cover reading, adding and removing test values.
        /// </summary>
        [HttpGet]
        [Route("GetTestValue/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(ParameterTestValueDto), 200)]
        [ProducesResponseType(typeof(ParameterTestValueDto), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetTestValue(int id)
        {
            try {
                if (id < 0) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.GetTestValue(id);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// An HTTP DELETE for a test value by id. Negative ids are refused, and id 0 is passed to
        /// the service.
        /// </summary>
        [HttpDelete]
        [Route("DeleteTestValue/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> DeleteTestValue(int id)
        {
            try {
                if (id < 0) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.DeleteTestValue(id);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// The test value DTO comes from the body. Only null is rejected, and the service's bool
        /// result is returned.
        /// </summary>
        [HttpPost]
        [Route("InsertTestValue")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> InsertTestValue([FromBody] ParameterTestValueDto testValue)
        {
            try {
                if (testValue == null) {
                    return BadRequest();
                }

                var res = await _parametersManagementService.InsertTestValue(testValue);
                return new OkObjectResult(res);
            }
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }


        /// <summary>
        /// Deletion uses POST so the ids can go in a body list. An empty list is not null, so it is
        /// forwarded to the service.
        /// </summary>
        [HttpPost]
        [Route("DeleteVirtualParameters")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> DeleteVirtualParameters([FromBody] List<int> parameterIds)
        {
            try {
                if (parameterIds == null) {
                    return BadRequest();
                }

                var result = await _parametersManagementService.DeleteVirtualParameters(parameterIds);
                return new OkObjectResult(result);
            } 
            catch (Exception e) {
                throw new FlowsterException(e.Message, e); ;
            }
        }
    }
}
