using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DTO;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

namespace RALVIDOR.Flowster.CompatibilityService.Interfaces
{
    public interface IParametersControllerService
    {
        List<CFolderDto> DeserializeOldGVS(byte[] gvContent);
        Dictionary<string, object> DeserializeOldParameters(string xml, Type toType);
        string EvaluateExpression(string expressionValue);
        Task<List<string>> EvaluateSQLParameter(string connectionString, string command);
        string EvaluateSSHPortal(string machine, string username, string password, string script, bool keyBoardInteractive = false);
        string EvaluateSSHPortalCertificate(string machine, string username, string password, string script, string certificateContent);
        List<string> EvaluateWMIQueryGridToList(string user, string password, string machine, string query, string[] columns);
        List<string> EvaluateWMIQueryToList(string user, string password, string machine, string query);
        List<string> EvaluateWMIQueryToListMultipleFields(string user, string password, string machine, string query);
        List<string> ExecutePSS(string script, string serverName = "", string username = "", string password = "", bool returnErrors = false);
        List<string> ExecutePSSGrid(string script, string[] columns, string separator, string serverName = "", string username = "", string password = "");
        Task<KeyValuePair<int, string>> ExecutePythonScript(string script);
        Task<List<string>> ExecutePythonWidget(string script);
        string GetCleanedSource(string originalSource);
        Task<List<WorkflowParameterDto>> GetWorkflowOutParameters(string source);
        Task<List<WorkflowParameterDto>> GetWorkflowParameters(string source);
        string RunJSVarScript(string script, string varName, object varValue);
    }
}
