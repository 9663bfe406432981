/*
 * Exposes POST actions that turn posted data-source descriptions into calls on
 * IParametersControllerService. These cover SSH, SQL, WMI, PowerShell, Python, JavaScript-variable
 * and expression evaluation, reading workflow parameters and converting older parameter and
 * global-variable content. Most actions pull fields out of a DTO and pass them on in the service's
 * argument order. The grid actions first rebuild a DTO from a nested datasource. The SSH action
 * decrypts the password before choosing between certificate and password login.
 */
using RALVIDOR.Flowster.CompatibilityService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.CompatibilityService.Controllers
{
    [Route("api/[controller]")]
    public class ParametersController : ApiController
    {
        /// <summary>
        /// Set once by the constructor and shared by every action; the controller keeps no other
        /// state.
        /// </summary>
        private IParametersControllerService _parametersControllerService;

        public ParametersController(IParametersControllerService parametersControllerService)
        {
            _parametersControllerService = parametersControllerService;
        }

        [Route("ExecuteSSHDTSCertificate")]
        [HttpPost]
        public string ExecuteSSHDTSCertificate([FromBody] WfParameterSSHDto datasource)
        {
            try
            {
                // Decryption uses AES with a key taken from Globals. Any exception is caught and
                // ignored, so a password that fails to decrypt is passed on exactly as it was
                // posted.
                datasource.Password = Decrypt.WithAES(datasource.Password, Globals.GetString(Globals.lsb));
            }
            catch
            {
            }
            
            // A non-empty certificate selects the certificate call with the passphrase, and the
            // password and Interactivity fields are not used. A null or empty certificate falls
            // through to the password call.
            if (!string.IsNullOrEmpty(datasource.Certificate))
            {
                return _parametersControllerService.EvaluateSSHPortalCertificate(datasource.Host, datasource.Username, datasource.Passphrase, datasource.Script, datasource.Certificate);
            }

            return _parametersControllerService.EvaluateSSHPortal(datasource.Host, datasource.Username, datasource.Password, datasource.Script, datasource.Interactivity);
        }

        [Route("EvaluateSQLParameter")]
        [HttpPost]
        public async Task<List<string>> EvaluateSQLParameter([FromBody] KeyValuePair<string, string> sqlInfo)
        {
            // The pair's Key and Value become the service's first and second arguments, in that
            // order.
            return await _parametersControllerService.EvaluateSQLParameter(sqlInfo.Key, sqlInfo.Value);
        }

        [Route("EvaluateWMIQueryToList")]
        [HttpPost]
        public List<string> EvaluateWMIQueryToList([FromBody] WfParameterWMIDataSourceDto datasource)
        {
            return _parametersControllerService.EvaluateWMIQueryToList(datasource.Username, datasource.Password, datasource.Machine, datasource.Query);
        }

        [Route("EvaluateWMIQueryToListMultipleFields")]
        [HttpPost]
        public List<string> EvaluateWMIQueryToListMultipleFields([FromBody] WfParameterWMIDataSourceDto datasource)
        {
            return _parametersControllerService.EvaluateWMIQueryToListMultipleFields(datasource.Username, datasource.Password, datasource.Machine, datasource.Query);
        }

        [Route("EvaluateWMIQueryGridToList")]
        [HttpPost]
        public List<string> EvaluateWMIQueryGridToList([FromBody] GridDatasourceVM datasourceGrid)
        {
            // Datasource is turned back into text with ToString and parsed as JSON into a WMI DTO,
            // so it must carry the same property names as WfParameterWMIDataSourceDto. The grid's
            // column list travels separately as an array.
            var datasource = JsonConvert.DeserializeObject<WfParameterWMIDataSourceDto>(datasourceGrid.Datasource.ToString());
            return _parametersControllerService.EvaluateWMIQueryGridToList(datasource.Username, datasource.Password, datasource.Machine, datasource.Query, datasourceGrid.Columns.ToArray());
        }

        [Route("EvaluateExpression")]
        [HttpPost]
        public string EvaluateExpression([FromBody] string expressionValue)
        {
            return _parametersControllerService.EvaluateExpression(expressionValue);
        }

        [Route("ExecutePSS")]
        [HttpPost]
        public List<string> ExecutePSS([FromBody] WfParameterPowershellDto datasource)
        {
            // Fields are reordered from the DTO into the service's order: script first, then
            // server and credentials, then ReturnErrors.
            return _parametersControllerService.ExecutePSS(datasource.Script, datasource.Servername, datasource.Username, datasource.Password, datasource.ReturnErrors);
        }

        [Route("ExecutePythonWidget")]
        [HttpPost]
        public async Task<List<string>> ExecutePythonWidget([FromBody] WfParameterPythonDataSourceDto datasource)
        {
            return await _parametersControllerService.ExecutePythonWidget(datasource.Script);
        }

        [Route("ExecutePSSGrid")]
        [HttpPost]
        public List<string> ExecutePSSGrid([FromBody] GridDatasourceVM datasourceDetails)
        {
            // This is the same rebuild-from-JSON step as the WMI grid action, here into a
            // PowerShell DTO. The column list and separator come from the grid wrapper, not from
            // the nested datasource.
            var datasource = JsonConvert.DeserializeObject<WfParameterPowershellDto>(datasourceDetails.Datasource.ToString());
            return _parametersControllerService.ExecutePSSGrid(datasource.Script, datasourceDetails.Columns.ToArray(), datasourceDetails.Separator, datasource.Servername, datasource.Username, datasource.Password);
        }

        [Route("RunJSVarScript")]
        [HttpPost]
        public string RunJSVarScript([FromBody] JSVarScriptVM jsScriptDetails)
        {
            return _parametersControllerService.RunJSVarScript(jsScriptDetails.OutputScript, jsScriptDetails.AssignedVarName, jsScriptDetails.Values);
        }

        [Route("GetWorkflowParameters")]
        [HttpPost]
        public List<RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> GetWorkflowParameters([FromBody] string source)
        {
            // Reads the task's Result instead of awaiting, so the request thread waits for the
            // service. An exception from the task surfaces wrapped in an AggregateException.
            return _parametersControllerService.GetWorkflowParameters(source).Result;
        }

        [Route("GetWorkflowOutParameters")]
        [HttpPost]
        public List<RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> GetWorkflowOutParameters([FromBody] string source)
        {
            // Uses the same blocking Result read as GetWorkflowParameters, applied to output
            // parameters.
            return _parametersControllerService.GetWorkflowOutParameters(source).Result;
        }

        [Route("GetCleanedSource")]
        [HttpPost]
        public string GetCleanedSource([FromBody] string source)
        {
            return _parametersControllerService.GetCleanedSource(source);
        }

        [Route("DeserializeOldParameters")]
        [HttpPost]
        public Dictionary<string, object> DeserializeOldParameters([FromBody] DeserializeOldTypeVM vm)
        {
            // Both view-model fields go to the service unchanged, XML first and ToType second.
            return _parametersControllerService.DeserializeOldParameters(vm.XML, vm.ToType);
        }

        [Route("DeserializeOldGVS")]
        [HttpPost]
        public List<RestApi.Infrastructure.Models.GlobalVariables.CFolderDto> DeserializeOldGVS([FromBody] byte[] gvContent)
        {
            return _parametersControllerService.DeserializeOldGVS(gvContent);
        }

        [Route("ExecutePythonScript")]
        [HttpPost]
        public async Task<KeyValuePair<int, string>> ExecutePythonScript([FromBody] string script)
        {
            return await _parametersControllerService.ExecutePythonScript(script);
        }
    }
}
