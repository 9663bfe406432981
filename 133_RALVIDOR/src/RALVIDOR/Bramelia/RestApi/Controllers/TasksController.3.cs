using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using AutoMapper;
using System.Linq;
using Microsoft.Extensions.Logging;
using System.IdentityModel.Tokens.Jwt;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using Newtonsoft.Json;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    /// <summary>
    /// Tasks management controller 
    /// </summary>
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Gets all runtime groups with Id as key and groupName as value
        /// </summary>
        /// <returns>A list of groups as key value pair</returns>
        [Route("GetRuntimeGroupsPair")]
        [HttpGet]
        [Authorize]
        [ProducesResponseType(typeof(List<KeyValuePair<int, String>>), 200)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetRuntimeGroupsPair()
        {
            try
            {
                var result = await _usermanagementService.GetRuntimeGroups();
                return new OkObjectResult(result.Select(a=>
                  new KeyValuePair<int, string>(a.Id, a.GroupName)
                    ));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Gets all groups that a user is a member of
        /// </summary>
        /// <param name="userDetails">The user details is a tuple that contains username then ad host then ad container</param>
        /// <returns>A list of a grouped with name and selection flag</returns>
        [Route("GetGroupsForUser")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<GroupUserBaseDto>), 200)]
        [ProducesResponseType(typeof(List<GroupUserBaseDto>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetGroupsForUser([FromBody] Tuple<string, bool, string> userDetails)
        {
            try
            {
                if (userDetails == null)
                {
                    return BadRequest();
                }
                var result = await _usermanagementService.GetGroupsForUser(userDetails.Item1, userDetails.Item2, userDetails.Item3);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Previews the ad  values with display.
        /// </summary>
        /// <param name="adDetails">The ad details.</param>
        /// <returns>A list of values that correspondes to the ad </returns>
        [Route("PreviewADValuesWithDisplay")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<Tuple<string, string>>), 200)]
        [ProducesResponseType(typeof(List<Tuple<string, string>>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> PreviewADValuesWithDisplay([FromBody] ADValuesVM adDetails)
        {
            try
            {
                if (adDetails == null)
                {
                    return BadRequest();
                }
                var result = await _usermanagementService.PreviewADValuesWithDisplay(adDetails.LDP, adDetails.Filter, adDetails.Attribute, adDetails.DisplayProperty,adDetails.SentProperty);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Previews the ad  values with display and value type.
        /// </summary>
        /// <param name="adDetails">The ad details.</param>
        /// <returns>A list of values that correspondes to the ad </returns>
        [Route("PreviewADValuesWithDisplayType")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<Tuple<string, string, string>>), 200)]
        [ProducesResponseType(typeof(List<Tuple<string, string, string>>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> PreviewADValuesWithDisplayType([FromBody] ADValuesVM adDetails)
        {
            try
            {
                if (adDetails == null)
                {
                    return BadRequest();
                }
                var result = await _usermanagementService.PreviewADValuesWithDisplayWithType(adDetails.LDP, adDetails.Filter, adDetails.Attribute, adDetails.DisplayProperty, adDetails.SentProperty);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Previews the ad  values with display and value type for browser ad container.
        /// </summary>
        /// <param name="adDetails">The ad details.</param>
        /// <returns>A list of values that correspondes to the ad </returns>
        [Route("PreviewADValuesBrowser")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<Tuple<string, string, string>>), 200)]
        [ProducesResponseType(typeof(List<Tuple<string, string, string>>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> PreviewADValuesBrowser([FromBody] ADValuesVM adDetails)
        {
            try
            {
                if (adDetails == null)
                {
                    return BadRequest();
                }
                var result = await _usermanagementService.PreviewADValuesBrowser(adDetails.LDP, adDetails.Filter, adDetails.Attribute, adDetails.DisplayProperty, adDetails.SentProperty);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Previews the ad  values.
        /// </summary>
        /// <param name="adDetails">The ad details.</param>
        /// <returns>A list of values that correspondes to the ad </returns>
        [Route("PreviewADValues")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> PreviewADValues([FromBody] ADValuesVM adDetails)
        {
            try
            {
                if (adDetails == null)
                {
                    return BadRequest();
                }
                var result = await _usermanagementService.PreviewADValues(adDetails.LDP, adDetails.Filter, adDetails.Attribute);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Executes the parameter default value script.
        /// </summary>
        /// <param name="dataVM">The data view model.</param>
        /// <returns>Value that results after executing the script</returns>
        [Route("ExecuteParameterDefaultValueScript")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(string), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ExecuteParameterDefaultValueScript([FromBody] ParameterDefaultValueScriptVM dataVM)
        {
            try
            {
                if (dataVM == null)
                {
                    return BadRequest();
                }
                var result = await _parametersManagementService.ExecuteParameterDefaultValueScript(dataVM);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Test a vm connection.
        /// </summary>
        /// <param name="vmDetails">The VM details.</param>
        /// <returns>Bool that indicates if connection is success</returns>
        [Route("TestVMConnection")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> TestVMConnection([FromBody] VirtualMachineDetailsVM vmDetails)
        {
            try
            {
                if (vmDetails == null)
                {
                    return BadRequest();
                }
                var result = await _vmService.TestVMConnection(vmDetails);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Test a hyperv vm connection.
        /// </summary>
        /// <param name="vmDetails">The VM details.</param>
        /// <returns>Bool that indicates if connection is success</returns>
        [Route("TestVMHVConnection")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> TestVMHVConnection([FromBody] VirtualMachineDetailsVM vmDetails)
        {
            try
            {
                if (vmDetails == null)
                {
                    return BadRequest();
                }
                var result = await _vmService.TestVMHVConnection(vmDetails);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Test a xen vm connection.
        /// </summary>
        /// <param name="vmDetails">The VM details.</param>
        /// <returns>Bool that indicates if connection is success</returns>
        [Route("TestVMXenConnection")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(bool), 200)]
        [ProducesResponseType(typeof(bool), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> TestVMXenConnection([FromBody] VirtualMachineDetailsVM vmDetails)
        {
            try
            {
                if (vmDetails == null)
                {
                    return BadRequest();
                }
                var result = await _vmService.TestVMXenConnection(vmDetails);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Executes the SQL DTS.
        /// </summary>
        /// <param name="datasource">The datasource.</param>
        /// <returns>List of values which results from executing the DTS</returns>
        [Route("ExecuteSQLDTS")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ExecuteSQLDTS([FromBody] WfParameterSQLDataSourceDto datasource)
        {
            try
            {
                if (datasource == null)
                {
                    return BadRequest();
                }
                var result = await _parametersCompatibilityService.EvaluateSQLParameter(datasource.ConnectionString,datasource.Command);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Executes the PowerShell(PS) grid DTS.
        /// </summary>
        /// <param name="datasourceDetails">The grid DTS details.</param>
        /// <returns>List of values which results from executing the DTS</returns>
        [Route("ExecutePSDTSGrid")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ExecutePSDTSGrid([FromBody] GridDatasourceVM datasourceDetails)
        {
            try
            {
                if (datasourceDetails == null)
                {
                    return BadRequest();
                }
                var result = await _parametersCompatibilityService.ExecutePSSGrid(datasourceDetails);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Executes the WMI DTS.
        /// </summary>
        /// <param name="datasource">The datasource.</param>
        /// <returns>List of values which results from executing the DTS</returns>
        [Route("ExecuteWMIDTS")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ExecuteWMIDTS([FromBody] dynamic datasource)
        {
            try
            {
                if (datasource == null)
                {
                    return BadRequest();
                }
                var result = await _parametersCompatibilityService.EvaluateWMIQueryToList(datasource);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Executes the WMI DTS multiple fields.
        /// </summary>
        /// <param name="datasource">The datasource.</param>
        /// <returns>List of values which results from executing the DTS</returns>
        [Route("ExecuteWMIDTSMultipleFields")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ExecuteWMIDTSMultipleFields([FromBody] dynamic datasource)
        {
            try
            {
                if (datasource == null)
                {
                    return BadRequest();
                }
                var result = await _parametersCompatibilityService.EvaluateWMIQueryToListMultipleFields(datasource);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Executes the grid WMI data source.
        /// </summary>
        /// <param name="datasource">The datasource.</param>
        /// <returns>List of values which results from executing the DTS</returns>
        [Route("ExecuteGridWMIDataSource")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ExecuteGridWMIDataSource([FromBody] GridDatasourceVM datasource)
        {
            try
            {
                if (datasource == null)
                {
                    return BadRequest();
                }
                var result = await _parametersCompatibilityService.EvaluateWMIQueryGridToList(datasource);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Executes the SSH DTS.
        /// </summary>
        /// <param name="datasource">The datasource.</param>
        /// <returns>List of values which results from executing the DTS</returns>
        [Route("ExecuteSSHDTS")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(string), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ExecuteSSHDTS([FromBody] dynamic datasource)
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
        /// Executes the PowerShell(PS) DTS.
        /// </summary>
        /// <param name="datasource">The datasource.</param>
        /// <returns>List of values which results from executing the DTS</returns>
        [Route("ExecutePSDTS")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ExecutePSDTS([FromBody] dynamic datasource)
        {
            try
            {
                if (datasource == null)
                {
                    return BadRequest();
                }
                var result = await _parametersCompatibilityService.ExecutePSS(datasource);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Executes the Python Widget DTS.
        /// </summary>
        /// <param name="datasource">The datasource.</param>
        /// <returns>List of values which results from executing the DTS</returns>
        [Route("ExecutePythonWidget")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ExecutePythonWidget([FromBody] dynamic datasource)
        {
            try
            {
                if (datasource == null)
                {
                    return BadRequest();
                }
                var result = await _parametersCompatibilityService.ExecutePythonWidget(datasource);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Executes the Active Directory(PS) DTS.
        /// </summary>
        /// <param name="datasource">The datasource.</param>
        /// <returns>List of values which results from executing the DTS</returns>
        [Route("ExecuteADDTS")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ExecuteADDTS([FromBody] dynamic datasource)
        {
            try
            {
                if (datasource == null)
                {
                    return BadRequest();
                }
                JObject dts = datasource;
                var result = await _usermanagementService.PreviewADValues(dts["LDAP"]?.ToString()??"", dts["Filter"]?.ToString() ?? "", dts["ADObjectType"]?.ToString() ?? "");
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Executes the Java Script stored in the parameter data source.
        /// </summary>
        /// <param name="datasource">The datasource.</param>
        [Route("ExecuteJavaScript")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(KeyValuePair<int, string>), 200)]
        [ProducesResponseType(typeof(KeyValuePair<int, string>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> EvaluateJavaScript([FromBody] WfParameterJavaScriptDataSourceDto datasource)
        {
            try
            {
                if (datasource == null)
                {
                    return BadRequest();
                }
                var result = await _parametersManagementService.ExecuteJavaScript(datasource);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Executes the Python script stored in the parameter data source.
        /// </summary>
        /// <param name="datasource">The datasource.</param>
        [Route("ExecutePythonScript")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(KeyValuePair<int, string>), 200)]
        [ProducesResponseType(typeof(KeyValuePair<int, string>), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ExecutePythonScript([FromBody] WfParameterPythonDataSourceDto datasource)
        {
            try
            {
                if (datasource == null)
                {
                    return BadRequest();
                }
                var result = await _parametersManagementService.ExecutePythonScript(datasource);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Gets IP and Hostname given the username and domain.
        /// </summary>
        /// <param name="userDetails">The user details.</param>
        [Route("GetUserSystemInfo")]
        [HttpPost]
        [Authorize]
        [ProducesResponseType(typeof(string), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetUserSystemInfo([FromBody] Tuple<string, string, int> userDetails)
        {
            try
            {
                if (userDetails == null)
                {
                    return BadRequest();
                }
                var result = await _executionControllerClientService.GetUserInfoByIP(userDetails.Item1, userDetails.Item2, userDetails.Item3);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}
