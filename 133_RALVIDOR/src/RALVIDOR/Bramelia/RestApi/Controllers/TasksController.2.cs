/*
 * Exposes authorized HTTP endpoints for workflow profiles, workflow timestamps, script variables,
 * activity and reference libraries, the centralized file repository, directory search and runtime
 * groups. Each action forwards to one of the service fields held by the controller:
 * _profilesManagementService, _wfManagementService, _parametersManagementService,
 * _parametersCompatibilityService or _usermanagementService. Most actions first reject a null body
 * or a negative id with 400, then await a single service call and return its result in a 200
 * OkObjectResult. Any exception is rethrown as FlowsterException, carrying the same message and
 * the original as inner exception. GetCentralizedRepositoryFile alone adds a second service call
 * and a path containment check through IsInsideRepositoryFolder before fetching a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using Microsoft.AspNetCore.Authorization;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Returns the service's bool as the 200 body. Unlike the timestamp endpoints, profileId
        /// goes to the service without a range check, so negative values reach it as well.
        /// </summary>
        [HttpDelete]
        [Route("DeleteProfileById/{profileId}")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> DeleteProfileById(int profileId)
        {
            try
            {
                bool result = await _profilesManagementService.DeleteProfile(profileId);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                // This catch pattern repeats in every action here: the message is copied and the
                // original exception kept as inner, so callers see one exception type whatever the
                // service threw.
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Shares the WorkflowProfileDto body and bool result with SaveWorkflowProfile. The two
        /// differ only in the service method called: UpdateProfile here, SaveWorkflowProfileDto
        /// there.
        /// </summary>
        [HttpPost]
        [Route("UpdateProfile")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> UpdateProfile([FromBody] WorkflowProfileDto profile)
        {
            try
            {
                // A body that is absent or fails to bind arrives as null, and is answered with 400
                // before any service work.
                if (profile == null)
                {
                    return BadRequest();
                }
                bool result = await _profilesManagementService.UpdateProfile(profile);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Same shape as UpdateProfile, but routed to the service's SaveWorkflowProfileDto method.
        /// </summary>
        [HttpPost]
        [Route("SaveWorkflowProfile")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> SaveWorkflowProfile([FromBody] WorkflowProfileDto profile)
        {
            try
            {
                if (profile == null)
                {
                    return BadRequest();
                }
                bool result = await _profilesManagementService.SaveWorkflowProfileDto(profile);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The route template marks all five segments as required, for example
        /// /GetWorkflowTimestampsByVersionId/5/true/false/false/false. The bool segments bind from
        /// text such as true or false.
        /// </summary>
        [HttpGet]
        [Route("GetWorkflowTimestampsByVersionId/{versionId}/{hasSource}/{hasScreenshot}/{skipForeignKeys}/{skipIcon}")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), 200)]
        [ProducesResponseType(typeof(List<WorkflowTimestampDto>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetWorkflowTimestampsByVersionId(int versionId, bool hasSource,  bool hasScreenshot = false, bool skipForeignKeys = false, bool skipIcon = false)
        {
            try
            {
                // Zero is accepted and only negative ids are refused: 0 reaches the service, while
                // -1 returns 400. The later id-based endpoints apply the same rule.
                if (versionId < 0)
                {
                    return BadRequest();
                }
                // The four flags are passed in the same order as the route segments, so reordering
                // the parameters or the template changes what each flag means to the service.
                List<WorkflowTimestampDto> result = await _wfManagementService.GetWorkflowTimestampsByVersionId(versionId, hasSource, hasScreenshot, skipForeignKeys, skipIcon);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The screenshot is returned as a byte[] inside OkObjectResult, so the output formatter
        /// writes it like any other value (as base64 under JSON) rather than as a raw file stream.
        /// </summary>
        [HttpGet]
        [Route("GetWorkflowTimestampScreenshot/{timestampId}")]
        [Authorize]
        [ProducesResponseType(typeof(byte[]), 200)]
        [ProducesResponseType(typeof(byte[]), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetWorkflowTimestampScreenshot(int timestampId)
        {
            try
            {
                if (timestampId < 0)
                {
                    return BadRequest();
                }
                byte[] result = await _wfManagementService.GetWorkflowTimestampScreenshot(timestampId);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetWorkflowTimestamp/{idWfTimestamp}")]
        [Authorize]
        [ProducesResponseType(typeof(WorkflowTimestampDto), 200)]
        [ProducesResponseType(typeof(WorkflowTimestampDto), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetWorkflowTimestamp(int idWfTimestamp)
        {
            try
            {
                if (idWfTimestamp < 0)
                {
                    return BadRequest();
                }
                // The second argument is always true here, whereas the list endpoint lets the
                // caller choose its flags. If the service yields null, the default formatters
                // write OkObjectResult(null) as 204 No Content instead of 200.
                WorkflowTimestampDto result = await _wfManagementService.GetWorkflowTimestamp(idWfTimestamp, true);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The route segment is named outputVariable and is used as the variable's id. The object
        /// returned is the DAL JavascriptVariable entity itself, serialized as it stands.
        /// </summary>
        [HttpGet]
        [Route("GetJsVariableById/{outputVariable}")]
        [Authorize]
        [ProducesResponseType(typeof(JavascriptVariableDto), 200)]
        [ProducesResponseType(typeof(JavascriptVariableDto), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetJsVariableById(int outputVariable)
        {
            try
            {
                if (outputVariable < 0)
                {
                    return BadRequest();
                }
                // The fully qualified name points at the DAL entity type, which is what the
                // parameters service returns.
                RALVIDOR.Flowster.DAL.DtoLibrary.Database.JavascriptVariable result = await _parametersManagementService.GetJsVariableById(outputVariable);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The whole JSVarScriptVM is handed to the compatibility service. The response is whatever
        /// value that service produces.
        /// </summary>
        [HttpPost]
        [Route("RunJSVarScript")]
        [Authorize]
        [ProducesResponseType(typeof(string), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> RunJSVarScript([FromBody]JSVarScriptVM jsScriptDetails)
        {
            try
            {
                if (jsScriptDetails == null)
                {
                    return BadRequest();
                }
                var result = await _parametersCompatibilityService.RunJSVarScript(jsScriptDetails);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// KeyValuePair is a struct, so it can never be null and there is no null check. A missing
        /// body binds to the default pair, and its null Key and Value are passed through unchanged.
        /// The bytes travel as base64 in the JSON body.
        /// </summary>
        [HttpPost]
        [Route("SaveActivityLibrary")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> SaveActivityLibrary([FromBody]KeyValuePair<string, byte[]> data)
        {
            try
            {                
                await _wfManagementService.SaveActivityLibrary(data.Key, data.Value);
                // The endpoint reports true whenever the save completes without throwing. Failures
                // surface only through the catch block.
                return new OkObjectResult(true);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Mirrors SaveActivityLibrary: Key is passed as the name and Value as the content, and the
        /// response is true once the service returns.
        /// </summary>
        [HttpPost]
        [Route("SaveReferenceLibrary")]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> SaveReferenceLibrary([FromBody]KeyValuePair<string, byte[]> data)
        {
            try
            {             
                await _wfManagementService.SaveReferenceLibrary(data .Key, data.Value);
                return new OkObjectResult(true);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the repository root as a string. GetCentralizedRepositoryFile calls the same
        /// service method to get the folder it checks against.
        /// </summary>
        [HttpGet]
        [Route("GetCentralizedRepositoryPath")]
        [Authorize]
        [ProducesResponseType(typeof(string), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetCentralizedRepositoryPath()
        {
            try
            {
                var path = await _wfManagementService.GetCentralizedRepositoryPath();
                return new OkObjectResult(path);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The body is one JSON string naming the file, either relative to the repository root or
        /// absolute.
        /// </summary>
        [HttpPost]
        [Route("GetCentralizedRepositoryFile")]
        [Authorize]
        [ProducesResponseType(typeof(byte[]), 200)]
        [ProducesResponseType(typeof(byte[]), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetCentralizedRepositoryFile([FromBody] string fullName)
        {
            try
            {
                if (fullName == null)
                {
                    return BadRequest();
                }
                string repositoryPath = await _wfManagementService.GetCentralizedRepositoryPath();
                // The containment check runs only when a repository path is configured. If the
                // path is null or empty, fullName goes to the service unchecked.
                if (!string.IsNullOrEmpty(repositoryPath) && !IsInsideRepositoryFolder(repositoryPath, fullName))
                {
                    return BadRequest();
                }
                // The original fullName is forwarded, not the resolved path computed inside
                // IsInsideRepositoryFolder.
                var fileInfo = await _wfManagementService.GetCentralizedRepositoryFile(fullName);
                return new OkObjectResult(fileInfo);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and tests whether the file lands under the root.
        /// With root C:\repo, "sub\a.txt" resolves to C:\repo\sub\a.txt and returns true, while
        /// "..\x.txt" resolves to C:\x.txt and returns false.
        /// </summary>
        private static bool IsInsideRepositoryFolder(string repositoryPath, string fileName)
        {
            string root = Path.GetFullPath(repositoryPath);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            // Path.Combine returns fileName itself when it is rooted, so an absolute name is
            // judged by where it points. GetFullPath also collapses any ".." segments before the
            // comparison.
            string target = Path.GetFullPath(Path.Combine(root, fileName));
            // The comparison ignores case. An empty fileName resolves to the root itself and
            // counts as inside.
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Lists repository entries as name and timestamp pairs, matching the advertised
        /// Tuple&lt;string, DateTime&gt; list.
        /// </summary>
        [HttpGet]
        [Route("GetCentralizedRepositoryFiles")]
        [Authorize]
        [ProducesResponseType(typeof(List<Tuple<string, DateTime>>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetCentralizedRepositoryFiles()
        {
            try
            {
                var files = await _wfManagementService.GetCentralizedRepositoryFiles();
                return new OkObjectResult(files);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The body is bound as a plain object and forwarded untouched. Its expected shape is
        /// decided entirely by the compatibility service.
        /// </summary>
        [HttpPost]
        [Route("ExecuteSSHDTSCertificate")]
        [Authorize]
        [ProducesResponseType(typeof(string), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> ExecuteSSHDTSCertificate([FromBody]Object datasource)
        {
            try
            {
                if (datasource == null)
                {
                    return BadRequest();
                }
                var result = await _parametersCompatibilityService.ExecuteSSHDTSCertificate(datasource);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Unpacks Filter, ObjectType and LDAP and passes them in that order; the view model itself
        /// never reaches the service.
        /// </summary>
        [HttpPost]
        [Route("SearchActiveDirectory")]
        [Authorize]
        [ProducesResponseType(typeof(Dictionary<string, string>), 200)]
        [ProducesResponseType(typeof(Dictionary<string, string>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> SearchActiveDirectory([FromBody]ADSearchVM searchDetails)
        {
            try
            {
                if (searchDetails == null)
                {
                    return BadRequest();
                }
                var result = await _usermanagementService.SearchActiveDirectory(searchDetails.Filter, searchDetails.ObjectType, searchDetails.LDAP);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The tuple's three items are passed positionally, so the service's parameter order
        /// defines what each item means.
        /// </summary>
        [HttpPost]
        [Route("GetWorkflowInfoWithDTSLoaded")]
        [Authorize]
        [ProducesResponseType(typeof(WorkflowInformation), 200)]
        [ProducesResponseType(typeof(WorkflowInformation), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetWorkflowInfoWithDTSLoaded([FromBody]Tuple<int, int, string> workflowDetails)
        {
            try
            {
                if (workflowDetails == null)
                {
                    return BadRequest();
                }
                var result = await _wfManagementService.GetWorkflowInfoWithDTSLoaded(workflowDetails.Item1, workflowDetails.Item2, workflowDetails.Item3);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("GetPreselectedValues")]
        [Authorize]
        [ProducesResponseType(typeof(object), 200)]
        [ProducesResponseType(typeof(object), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetPreselectedValues([FromBody]WorkflowParameterDto parameter)
        {
            try
            {
                if (parameter == null)
                {
                    return BadRequest();
                }
                // The service result is cast to Task<object> before awaiting. If the returned task
                // has a different runtime type, the cast throws InvalidCastException, which the
                // catch block wraps like any other failure.
                var result = await (Task<object>)_parametersManagementService.GetPreselectedValues(parameter);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns a name-to-number dictionary from the user management service.
        /// GetAvailableWindowsRuntimeGroups below uses the same shape but a separate service call.
        /// </summary>
        [HttpGet]
        [Route("GetWindowsRuntimeGroups")]
        [Authorize]
        [ProducesResponseType(typeof(Dictionary<string, int>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetWindowsRuntimeGroups()
        {
            try
            {
                var result = await _usermanagementService.GetWindowsRuntimeGroups();
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Same response shape as GetWindowsRuntimeGroups; which groups count as available is
        /// determined by the service.
        /// </summary>
        [HttpGet]
        [Route("GetAvailableWindowsRuntimeGroups")]
        [Authorize]
        [ProducesResponseType(typeof(Dictionary<string, int>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetAvailableWindowsRuntimeGroups()
        {
            try
            {
                var result = await _usermanagementService.GetAvailableWindowsRuntimeGroups();
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The body is a value tuple and therefore never null. Item1 and Item2 are passed in order
        /// to the service.
        /// </summary>
        [HttpPost]
        [Route("GetWindowsRuntimeGroupsForUser")]
        [Authorize]
        [ProducesResponseType(typeof(Dictionary<string, int>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetWindowsRuntimeGroupsForUser([FromBody](string, string) userDetails)
        {
            try
            {
                var result = await _usermanagementService.GetWindowsRuntimeGroupsForUser(userDetails.Item1, userDetails.Item2);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Takes no input and returns the snippet list the workflow service provides.
        /// </summary>
        [HttpGet]
        [Route("GetWorkflowSnippets")]
        [Authorize]
        [ProducesResponseType(typeof(List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfSnippetDto>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetWorkflowSnippets()
        {
            try
            {                
                var result = await _wfManagementService.GetWorkflowSnippets();
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The route segment and the parameter are both spelled timestmapId. Binding works only
        /// because the two spellings match, so renaming one without the other leaves the id at 0.
        /// </summary>
        [HttpGet]
        [Route("GetMissingWorkflowSnippets/{timestmapId}")]
        [Authorize]
        [ProducesResponseType(typeof(List<(string, string, string, string)>), 200)]
        [ProducesResponseType(typeof(List<(string, string, string, string)>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetMissingWorkflowSnippets(int timestmapId)
        {
            try
            {
                if (timestmapId < 0)
                {
                    return BadRequest();
                }
                // Each result entry is a four-string tuple, as advertised by ProducesResponseType.
                var result = await _wfManagementService.GetMissingWorkflowSnippets(timestmapId);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Linux counterpart of GetWindowsRuntimeGroups, returning the same name-to-number
        /// dictionary shape.
        /// </summary>
        [HttpGet]
        [Route("GetLinuxRuntimeGroups")]
        [Authorize]
        [ProducesResponseType(typeof(Dictionary<string, int>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetLinuxRuntimeGroups()
        {
            try
            {
                var result = await _usermanagementService.GetLinuxRuntimeGroups();
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Unlike the OS-specific endpoints above, returns a list of RuntimeGroupDto objects rather
        /// than a name-to-number dictionary.
        /// </summary>
        [HttpGet]
        [Route("GetRuntimeGroups")]
        [Authorize]
        [ProducesResponseType(typeof(List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController.RuntimeGroupDto>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        public async Task<IActionResult> GetRuntimeGroups()
        {
            try
            {
                var result = await _usermanagementService.GetRuntimeGroups();
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}
