/*
 * Forwards parameter evaluation, script runs, workflow parameter extraction and old-format
 * deserialization to remote api/Parameters endpoints, always using POST through the compatibility
 * HTTP client. Each method sends one body and returns the reply typed as its result. That body is
 * either the argument itself or, for two inputs, a KeyValuePair or DeserializeOldTypeVM that wraps
 * them. Every method except ExecutePythonScript logs a failure under its own name and rethrows it.
 * ExecutePythonScript instead turns any exception into a result whose key is -1.
 */
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.HttpClientManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.CompatibilityManagementService
{
    public class ParametersService : IParametersService
    {
        private ICompatibilityHttpClientService _compatibilityHttpClientService;
        private ILoggingService _loggingService;

        public ParametersService(ICompatibilityHttpClientService compatibilityHttpClientService, ILoggingService loggingService)
        {
            _compatibilityHttpClientService = compatibilityHttpClientService;
            _loggingService = loggingService;
        }

        public async Task<string> EvaluateExpression(string expressionValue)
        {
            try
            {
                // The expression string itself is the whole POST body; no wrapper object carries
                // it.
                return await _compatibilityHttpClientService.Post<string>("api/Parameters/EvaluateExpression", expressionValue);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EvaluateExpression()", ex);
                throw ex;
            }
        }
        public async Task<List<string>> EvaluateSQLParameter(string connectionString, string command)
        {
            try
            {
                // connectionString becomes the Key and command becomes the Value. Swapping the two
                // arguments would send the command in the connection-string slot.
                return await _compatibilityHttpClientService.Post<List<string>>("api/Parameters/EvaluateSQLParameter", new KeyValuePair<string, string>(connectionString, command));
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EvaluateSQLParameter()", ex);
                throw ex;
            }
        }
        public async Task<List<string>> EvaluateWMIQueryToList(object datasource)
        {
            try
            {
                // datasource is typed object, so whatever runtime type the caller passes is
                // serialized as it is. Nothing is checked here before sending.
                return await _compatibilityHttpClientService.Post<List<string>>("api/Parameters/EvaluateWMIQueryToList", datasource);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EvaluateWMIQueryToList()", ex);
                throw ex;
            }
        }
        public async Task<List<string>> EvaluateWMIQueryToListMultipleFields(object datasource)
        {
            try
            {
                // This differs from EvaluateWMIQueryToList only in the endpoint path; the same
                // untyped datasource is posted.
                return await _compatibilityHttpClientService.Post<List<string>>("api/Parameters/EvaluateWMIQueryToListMultipleFields", datasource);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EvaluateWMIQueryToListMultipleFields()", ex);
                throw ex;
            }
        }
        public async Task<List<string>> EvaluateWMIQueryGridToList(GridDatasourceVM datasourceGrid)
        {
            try
            {
                // The grid variant takes a typed GridDatasourceVM instead of object, and the
                // endpoint's list of strings comes back as the result.
                return await _compatibilityHttpClientService.Post<List<string>>("api/Parameters/EvaluateWMIQueryGridToList", datasourceGrid);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EvaluateWMIQueryGridToList()", ex);
                throw ex;
            }
        }
        public async Task<List<string>> ExecutePSS(object datasource)
        {
            try
            {
                // The untyped datasource is posted unchanged, and the lines produced remotely come
                // back as a list of strings.
                return await _compatibilityHttpClientService.Post<List<string>>("api/Parameters/ExecutePSS", datasource);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ExecutePSS()", ex);
                throw ex;
            }
        }
        public async Task<List<string>> ExecutePythonWidget(object datasource)
        {
            try
            {
                // Like ExecutePSS, the object argument is posted unchanged; only the endpoint path
                // differs.
                return await _compatibilityHttpClientService.Post<List<string>>("api/Parameters/ExecutePythonWidget", datasource);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ExecutePythonWidget()", ex);
                throw ex;
            }
        }
        public async Task<List<string>> ExecutePSSGrid(GridDatasourceVM datasourceDetails)
        {
            try
            {
                // The same GridDatasourceVM shape used by EvaluateWMIQueryGridToList is sent, but
                // to a different endpoint.
                return await _compatibilityHttpClientService.Post<List<string>>("api/Parameters/ExecutePSSGrid", datasourceDetails);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ExecutePSSGrid()", ex);
                throw ex;
            }
        }
        public async Task<string> ExecuteSSHDTSCertificate(object datasource)
        {
            try
            {
                // The result is a single string rather than a list, returned as the endpoint sends
                // it.
                return await _compatibilityHttpClientService.Post<string>("api/Parameters/ExecuteSSHDTSCertificate", datasource);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ExecuteSSHDTSCertificate()", ex);
                throw ex;
            }
        }
        public async Task<List<WorkflowParameterDto>> GetWorkflowParameters(string source)
        {
            try
            {
                // The raw source string is the body. GetWorkflowOutParameters posts the same kind
                // of string and differs only in its path.
                return await _compatibilityHttpClientService.Post<List<WorkflowParameterDto>>("api/Parameters/GetWorkflowParameters", source);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWorkflowParameters()", ex);
                throw ex;
            }
        }
        public async Task<List<WorkflowParameterDto>> GetWorkflowOutParameters(string source)
        {
            try
            {
                // This returns the same DTO type as GetWorkflowParameters, filled by a different
                // endpoint.
                return await _compatibilityHttpClientService.Post<List<WorkflowParameterDto>>("api/Parameters/GetWorkflowOutParameters", source);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWorkflowOutParameters()", ex);
                throw ex;
            }
        }
        public async Task<string> RunJSVarScript(JSVarScriptVM jsScriptDetails)
        {
            try
            {
                return await _compatibilityHttpClientService.Post<string>("api/Parameters/RunJSVarScript", jsScriptDetails);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("RunJSVarScript()", ex);
                throw ex;
            }
        }
        public async Task<string> GetCleanedSource(string source)
        {
            try
            {
                // The source goes out and the cleaned version comes back as a string; nothing is
                // altered locally.
                return await _compatibilityHttpClientService.Post<string>("api/Parameters/GetCleanedSource", source);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetCleanedSource()", ex);
                throw ex;
            }
        }
        public async Task<Dictionary<string, object>> DeserializeOldParameters(string xml, Type toType)
        {
            try
            {
                // xml and toType are wrapped in one DeserializeOldTypeVM so that both travel in a
                // single body. The Type object itself is assigned, so how it is sent depends on
                // the HTTP client's serializer.
                return await _compatibilityHttpClientService.Post<Dictionary<string, object>>("api/Parameters/DeserializeOldParameters", new DeserializeOldTypeVM()
                {
                    ToType = toType,
                    XML = xml
                });
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeserializeOldParameters()", ex);
                throw ex;
            }
        }
        public async Task<List<CFolderDto>> DeserializeOldGVS(byte[] gvContent)
        {
            try
            {
                // The raw byte array is posted exactly as given. An empty array is sent without
                // any local check.
                return await _compatibilityHttpClientService.Post<List<CFolderDto>>("api/Parameters/DeserializeOldGVS", gvContent);

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeserializeOldGVS()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// This method reports failure through its return value instead of throwing, so callers
        /// must check the key.
        /// </summary>
        public async Task<KeyValuePair<int, string>> ExecutePythonScript(object pythonDataSource)
        {
            try
            {
                // The argument is cast to WfParameterPythonDataSourceDto, and only its Script is
                // posted. A null argument throws when Script is read, and an argument of another
                // type throws InvalidCastException. Both happen inside the try, so the request is
                // never sent.
                return await _compatibilityHttpClientService.Post<KeyValuePair<int, string>>("api/Parameters/ExecutePythonScript", ((WfParameterPythonDataSourceDto)pythonDataSource).Script);
            }
            catch (Exception ex)
            {
                // For example, passing a string yields (-1, the InvalidCastException message).
                // Nothing is logged here, unlike in the other methods.
                return new KeyValuePair<int, string>(-1, ex.Message);
            }
        }
    }
}
