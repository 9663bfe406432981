/*
 * Contract for parameter evaluation, script execution, workflow parameter extraction and
 * old-format deserialization, implemented by ParametersService as remote POST calls. Several
 * methods take a plain object datasource, so nothing checks its type at compile time.
 * ExecutePythonScript is the exception: it casts its argument inside the implementation.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.CompatibilityManagementService.Interfaces
{
    public interface IParametersService
    {
        Task<string> ExecuteSSHDTSCertificate(object datasource);
        Task<List<string>> EvaluateSQLParameter(string connectionString, string command);
        Task<List<string>> EvaluateWMIQueryToList(object datasource);
        Task<List<string>> EvaluateWMIQueryToListMultipleFields(object datasource);
        Task<string> EvaluateExpression(string expressionValue);
        Task<string> RunJSVarScript(JSVarScriptVM jsScriptDetails);
        Task<List<string>> ExecutePSSGrid(GridDatasourceVM datasourceDetails);
        Task<List<string>> ExecutePSS(object datasource);
        Task<List<string>> ExecutePythonWidget(object datasource);
        Task<List<WorkflowParameterDto>> GetWorkflowParameters(string source);
        Task<string> GetCleanedSource(string source);
        /// <summary>
        /// The implementation wraps both arguments in a single DeserializeOldTypeVM body.
        /// </summary>
        Task<Dictionary<string, object>> DeserializeOldParameters(string xml, Type toType);
        Task<List<CFolderDto>> DeserializeOldGVS(byte[] gvContent);
        Task<List<WorkflowParameterDto>> GetWorkflowOutParameters(string source);
        /// <summary>
        /// The key is -1 when the implementation catches an error, and the value is then the
        /// exception message.
        /// </summary>
        Task<KeyValuePair<int, string>> ExecutePythonScript(object pythonDataSource);
        Task<List<string>> EvaluateWMIQueryGridToList(GridDatasourceVM datasourceGrid);
    }
}
