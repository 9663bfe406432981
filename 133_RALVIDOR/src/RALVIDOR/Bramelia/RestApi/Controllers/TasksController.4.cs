/*
 * Exposes authorized HTTP endpoints that mostly pass a route value or request body straight to one
 * of the controller's service fields (workflow, user, parameter, VM, settings and compatibility
 * services) and return the service result as a 200 response. Nearly every endpoint follows one
 * pattern: a body that binds to null gives 400, otherwise the service is awaited, and any
 * exception is rethrown as FlowsterException. Several endpoints instead act directly on the
 * server's file system with paths supplied by the caller. UploadFile appends to an existing file,
 * so CreateFileEntry followed by repeated UploadFile calls on the same path builds one file from
 * the chunks in call order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using System.Web;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;



namespace RALVIDOR.Flowster.RestApi.Controllers
{
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Passes the catID route segment, bound as an int, unchanged to
        /// GetCatChildrenIdsFirstLevel and returns the resulting list as-is; a segment that is not
        /// an integer does not reach this method's body as a valid value.
        /// </summary>
        [HttpGet]
        [Route("GetCatChildrenIdFirstLevel/{catID}")]
        [Authorize]
        [ProducesResponseType(typeof(List<int>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> GetCatChildrenIdFirstLevel(int catID)
        {
            try
            {
                var response = await _wfManagementService.GetCatChildrenIdsFirstLevel(catID);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                // The wrapper keeps the original message and carries the caught exception as its
                // inner exception, so whatever handles FlowsterException still sees the root
                // cause.
                throw new FlowsterException(e.Message, e);

            }
        }

        /// <summary>
        /// Same shape as GetCatChildrenIdFirstLevel, but calls GetCatChildrenIds instead of the
        /// FirstLevel variant of the workflow service.
        /// </summary>
        [HttpGet]
        [Route("GetCatChildrenId/{catID}")]
        [Authorize]
        [ProducesResponseType(typeof(List<int>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> GetCatChildrenId(int catID)
        {
            try
            {
                var response = await _wfManagementService.GetCatChildrenIds(catID);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }

        /// <summary>
        /// Forwards groupid to the user management service; the documented 200 payload is a
        /// Dictionary of string to int.
        /// </summary>
        [HttpGet]
        [Route("GetAgentsForGroup/{groupid}")]
        [Authorize]
        [ProducesResponseType(typeof(Dictionary<string, int>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> GetAgentsForGroup(int groupid)
        {
            try
            {
                var response = await _usermanagementService.GetAgentsForGroup(groupid);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }

        /// <summary>
        /// The body is a three-item tuple passed positionally: Item1 (int), Item2 and Item3
        /// (strings) map in that order onto the service parameters, so reordering either side
        /// silently mixes up arguments.
        /// </summary>
        [HttpPost]
        [Route("GetRoomsFromAD")]
        [Authorize]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> GetRoomsFromAD([FromBody]Tuple<int, string, string> adDetails)
        {
            try
            {
                // When the body binds to null the service is never called and the client gets an
                // empty 400.
                if (adDetails == null)
                {
                    return BadRequest();
                }

                var response = await _usermanagementService.GetRoomsFromAD(adDetails.Item1, adDetails.Item2, adDetails.Item3);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }

        /// <summary>
        /// KeyValuePair is a value type, so there is no null check here; its Key and Value go to
        /// the service exactly as bound, and either may be null.
        /// </summary>
        [HttpPost]
        [Route("LogVirtualParameters")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> LogVirtualParameters([FromBody]KeyValuePair<string, List<ParameterLogVM>> virtualParameterDetails)
        {
            try
            {
                var response = await _parametersManagementService.LogVirtualParameters(virtualParameterDetails.Key, virtualParameterDetails.Value);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }

        /// <summary>
        /// Forwards the whole VirtualMachineDetailsVM to the VM service and returns its list of
        /// strings.
        /// </summary>
        [HttpPost]
        [Route("GetDatacenters")]
        [Authorize]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> GetDatacenters([FromBody]VirtualMachineDetailsVM vmDetails)
        {
            try
            {
                if (vmDetails == null)
                {
                    return BadRequest();
                }

                var response = await _vmService.GetDatacenters(vmDetails);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }


        /// <summary>
        /// Calls the service method GetVMXENList, whose word order differs from this route's name;
        /// same null guard as the other VM endpoints.
        /// </summary>
        [HttpPost]
        [Route("GetXENVMList")]
        [Authorize]
        [ProducesResponseType(typeof(List<VMItemDto>), 200)]
        [ProducesResponseType(typeof(List<VMItemDto>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> GetXENVMList([FromBody]VirtualMachineDetailsVM vmDetails)
        {
            try
            {
                if (vmDetails == null)
                {
                    return BadRequest();
                }

                var response = await _vmService.GetVMXENList(vmDetails);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }


        /// <summary>
        /// Hyper-V style counterpart of GetXENVMList, calling GetVMHVList with the same body type
        /// and guard.
        /// </summary>
        [HttpPost]
        [Route("GetHVVMList")]
        [Authorize]
        [ProducesResponseType(typeof(List<VMItemDto>), 200)]
        [ProducesResponseType(typeof(List<VMItemDto>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> GetHVVMList([FromBody]VirtualMachineDetailsVM vmDetails)
        {
            try
            {
                if (vmDetails == null)
                {
                    return BadRequest();
                }

                var response = await _vmService.GetVMHVList(vmDetails);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }

        /// <summary>
        /// General VM list endpoint; same body type and guard as the XEN and HV variants, but calls
        /// GetVMList.
        /// </summary>
        [HttpPost]
        [Route("GetVMList")]
        [Authorize]
        [ProducesResponseType(typeof(List<VMItemDto>), 200)]
        [ProducesResponseType(typeof(List<VMItemDto>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> GetVMList([FromBody]VirtualMachineDetailsVM vmDetails)
        {
            try
            {
                if (vmDetails == null)
                {
                    return BadRequest();
                }

                var response = await _vmService.GetVMList(vmDetails);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }

        /// <summary>
        /// Unpacks six properties of the body and passes them positionally to the workflow service;
        /// the argument order must stay aligned with that service method's parameters.
        /// </summary>
        [HttpPost]
        [Route("HasRightsOnTimestamp")]
        [Authorize]
        [ProducesResponseType(typeof(List<int>), 200)]
        [ProducesResponseType(typeof(List<int>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> HasRightsOnTimestamp([FromBody]TimestampRightsVM timestampDetails)
        {
            try
            {
                if (timestampDetails == null)
                {
                    return BadRequest();
                }

                var response = await _wfManagementService.HasRightsOnTimestamp(timestampDetails.TimestampIds, timestampDetails.CategoryID, timestampDetails.UserID, timestampDetails.Username, timestampDetails.Domain, timestampDetails.IsAdmin);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }


        /// <summary>
        /// The body is a raw string; only null is rejected, so an empty string reaches
        /// EvaluateExpression and its result is returned as the 200 payload.
        /// </summary>
        [HttpPost]
        [Route("EvaluateExpression")]
        [Authorize]
        [ProducesResponseType(typeof(string), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> EvaluateExpression([FromBody]string exprValue)
        {
            try
            {
                if (exprValue == null)
                {
                    return BadRequest();
                }

                var response = await _parametersManagementService.EvaluateExpression(exprValue);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }

        /// <summary>
        /// Unlike the other endpoints this one has no try/catch, so I/O errors from Delete or
        /// Create propagate without being wrapped in FlowsterException.
        /// </summary>
        [HttpPost]
        [Route("CreateFileEntry")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> CreateFileEntry([FromBody]string path)
        {
            if (path == null)
            {
                return BadRequest();
            }

            // An existing file at the path is removed first, so the call always ends with a new,
            // empty file; when it returns normally the result is true.
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }

            var entryStream = System.IO.File.Create(path);

            // Closing the handle straight away releases the file, so a following UploadFile on the
            // same path can open it for appending.
            entryStream.Close();

            return new OkObjectResult(true);
        }

        /// <summary>
        /// IgnoreApi hides this endpoint from the generated API description while still routing it;
        /// the answer is 200 with true or false, and 400 only for a null body.
        /// </summary>
        [HttpPost]
        [Route("CheckDirectoryPathExistence/")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> CheckDirectoryPathExistence([FromBody]string path)
        {
            try
            {
                if (path == null)
                {
                    return BadRequest();
                }
                // Directory.Exists reports false rather than throwing when the path is invalid or
                // not accessible, so such paths yield 200 with false.
                if (System.IO.Directory.Exists(path))
                {
                    return new OkObjectResult(true);
                }
                else
                {
                    return new OkObjectResult(false);
                }

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// File counterpart of CheckDirectoryPathExistence, also hidden from the API description;
        /// File.Exists likewise returns false instead of throwing for bad or inaccessible paths.
        /// </summary>
        [HttpPost]
        [Route("CheckFilePathExistence/")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> CheckFilePathExistence([FromBody]string path)
        {
            try
            {
                if (path == null)
                {
                    return BadRequest();
                }
                if (System.IO.File.Exists(path))
                {
                    return new OkObjectResult(true);
                }
                else
                {
                    return new OkObjectResult(false);
                }

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// The full path travels in a single route segment, so the caller percent-encodes it; the
        /// method then decodes it once more before use.
        /// </summary>
        [HttpDelete]
        [Route("DeleteFile/{fullPath}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> DeleteFile( string fullPath)
        {
            try
            {
                if (fullPath == null)
                {
                    return BadRequest();
                }

                // HttpUtility.UrlDecode turns %5C into a backslash, so C:%5Ctemp%5Ca.txt becomes
                // C:\temp\a.txt; it also turns a literal plus sign into a space.
                fullPath = HttpUtility.UrlDecode(fullPath);

                // Returns true only when the file existed and was deleted; a missing file gives
                // 200 with false, not an error.
                if (System.IO.File.Exists(fullPath))
                {
                    System.IO.File.Delete(fullPath);
                    return new OkObjectResult(true);
                }
                else
                {
                    return new OkObjectResult(false);
                }

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }



        /// <summary>
        /// Key is the target path and Value the bytes; there is no null check because the pair is a
        /// value type.
        /// </summary>
        [HttpPost]
        [Route("UploadFile")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> UploadFile([FromBody]KeyValuePair<string, byte[]> fileInfo)
        {
            try
            {
                // Append mode on an existing file means repeated calls with the same path
                // concatenate their byte arrays in call order; call CreateFileEntry first to start
                // from an empty file.
                using (var fileStream = new FileStream(fileInfo.Key, System.IO.File.Exists(fileInfo.Key) ? FileMode.Append : FileMode.Create, FileAccess.Write))
                {
                    // A null Value throws at the Length access; that exception is caught below and
                    // rethrown as FlowsterException.
                    await fileStream.WriteAsync(fileInfo.Value, 0, fileInfo.Value.Length);
                    fileStream.Close();
                }

                return new OkObjectResult(true);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }


        /// <summary>
        /// The enum arrives as the raw body; the second and third service arguments are fixed at 0
        /// and an empty string, so callers cannot vary them through this endpoint.
        /// </summary>
        [HttpPost]
        [Route("GetSetting")]
        [Authorize]
        [ProducesResponseType(typeof(string), 200)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> GetSetting([FromBody]SettingEnum setting)
        {
            try
            {             
                var result = await _settingsService.GetSettingValue(setting, 0, "");

                return new OkObjectResult(result);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The tuple supplies the setting (Item1) and its new value (Item2); the third service
        /// argument is fixed at 0, matching the fixed 0 that GetSetting passes.
        /// </summary>
        [HttpPost]
        [Route("SetSetting")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> SetSetting([FromBody]Tuple<SettingEnum,string> data)
        {
            try
            {
                if (data == null)
                {
                    return BadRequest();
                }

                // The service result, documented as bool, is returned unchanged as the 200
                // payload.
                var result = await _settingsService.SetSettingValue(data.Item1, data.Item2, 0);

                return new OkObjectResult(result);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }



        /// <summary>
        /// Forwards VirtualMachineAttributesVM to the VM service; the documented 200 payload is a
        /// Dictionary of string to string.
        /// </summary>
        [HttpPost]
        [Route("GetVMAttributes")]
        [Authorize]
        [ProducesResponseType(typeof(Dictionary<string,string>), 200)]
        [ProducesResponseType(typeof(Dictionary<string, string>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> GetVMAttributes([FromBody]VirtualMachineAttributesVM vmAttributeDetails)
        {
            try
            {
                if (vmAttributeDetails == null)
                {
                    return BadRequest();
                }

                var response = await _vmService.GetVMAttributes(vmAttributeDetails);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }


        /// <summary>
        /// The pair is split so that Value (the start parameters) goes first and Key second to
        /// RunWorkflowAsync, with the third argument fixed at false.
        /// </summary>
        [HttpPost]
        [Route("RunWorkflowWithLanguage")]
        [Authorize]
        [ProducesResponseType(typeof(Dictionary<int, string>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> RunWorkflowWithLanguage([FromBody]KeyValuePair<string, WorkflowStartParametersDto> workflowDetails)
        {
            try
            {
                var response = await _wfManagementService.RunWorkflowAsync(workflowDetails.Value, workflowDetails.Key, false);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }

        /// <summary>
        /// Null guard, then the whole start-parameters DTO goes to LogActionParams; its int result
        /// is returned as the 200 payload.
        /// </summary>
        [HttpPost]
        [Route("LogActionParams")]
        [Authorize]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> LogActionParams([FromBody]WorkflowStartParametersDto wfstart)
        {
            try
            {

                if (wfstart == null)
                {
                    return BadRequest();
                }
                var response = await _wfManagementService.LogActionParams(wfstart);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }

        /// <summary>
        /// Passes WorkflowID, Value, ParamActionLog and isInitial positionally in that order; keep
        /// it aligned with the parameter service's signature.
        /// </summary>
        [HttpPost]
        [Route("LogActionParameters")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> LogActionParameters([FromBody]ActionParameterVM actionParameterDetails)
        {
            try
            {
                if (actionParameterDetails == null)
                {
                    return BadRequest();
                }

                var response = await _parametersManagementService.LogActionParameters(
                    actionParameterDetails.WorkflowID, 
                    actionParameterDetails.Value, 
                    actionParameterDetails.ParamActionLog,
                    actionParameterDetails.isInitial);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }



        /// <summary>
        /// Unlike the other parameter endpoints, this one uses the compatibility service; only a
        /// null source string is rejected.
        /// </summary>
        [HttpPost]
        [Route("GetWorkflowParameters")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowParameterDto>), 200)]
        [ProducesResponseType(typeof(List<WorkflowParameterDto>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]

        public async Task<IActionResult> GetWorkflowParameters([FromBody]string source)
        {
            try
            {
                if (source == null)
                {
                    return BadRequest();
                }

                var response = await _parametersCompatibilityService.GetWorkflowParameters(source);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);

            }
        }



    }
}
