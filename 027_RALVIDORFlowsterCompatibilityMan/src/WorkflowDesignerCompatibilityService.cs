/*
 * Converts workflows between XAML source and the designer's ActivityInfoModel by calling remote
 * api/WorkflowDesigner endpoints. GetWorkflowStructureBySource receives JSON text and deserializes
 * it locally, while ConvertWorkflowObjectToXaml returns the remote XAML string directly. Both
 * methods log failures and rethrow with a bare throw, which keeps the original stack trace.
 */
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.HttpClientManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.CompatibilityManagementService
{
    public class WorkflowDesignerCompatibilityService : IWorkflowDesignerCompatibilityService
    {
        private ICompatibilityHttpClientService _compatibilityHttpClientService;
        private ILoggingService _loggingService;
        public WorkflowDesignerCompatibilityService(ICompatibilityHttpClientService compatibilityHttpClientService, ILoggingService loggingService)
        {
            _compatibilityHttpClientService = compatibilityHttpClientService;
            _loggingService = loggingService;
        }
        public async Task<ActivityInfoModel> GetWorkflowStructureBySource(string source)
        {
            try
            {
                // The endpoint returns the JSON as a string rather than as an object, so a second
                // deserialization step follows here.
                var jObject = await _compatibilityHttpClientService.Post<string>("api/WorkflowDesigner/ConvertXAMLToJsonSource", source);
                // TypeNameHandling.All makes Newtonsoft create objects of the concrete types named
                // in the JSON's $type entries. A derived activity comes back as its own type only
                // if the remote JSON carries that entry.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<ActivityInfoModel>(jObject, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.All
                });
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWorkflowStructureBySource()", ex);
                throw;
            }
        }
        public async Task<string> ConvertWorkflowObjectToXaml(string workflowModelStringified)
        {
            try
            {
                // The stringified model is posted as the body, and the XAML text is returned
                // without any local processing.
                var xamlSource = await _compatibilityHttpClientService.Post<string>("api/WorkflowDesigner/ConvertWorkflowObjectToXaml", workflowModelStringified);
                return xamlSource;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ConvertWorkflowObjectToXaml()", ex);
                throw;
            }
        }
    }
}
