/*
 * Converts workflows for a designer between XAML source and JSON. One action has
 * IWorkflowDesignerService load a workflow from source and serializes it. The other passes a
 * workflow model string to the service to produce XAML.
 */
using System.Threading.Tasks;
using System.Web.Http;
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.CompatibilityService.Controllers
{
    [Route("api/[controller]")]
    public class WorkflowDesignerController : ApiController
    {
        private readonly IWorkflowDesignerService _workflowDesignerService;
        public WorkflowDesignerController(IWorkflowDesignerService workflowDesignerService)
        {
            _workflowDesignerService = workflowDesignerService;
        }

        [Route("ConvertXAMLToJsonSource")]
        [HttpPost]
        public async Task<string> ConvertXAMLToJsonSource([FromBody] string source)
        {
            var workflow = await _workflowDesignerService.GetWorkflowBySource(source);
            // TypeNameHandling.All writes a $type entry for objects. A reader using the same
            // setting can then rebuild the concrete workflow types rather than plain JSON objects.
            var serializerSettings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All
            };
            return JsonConvert.SerializeObject(workflow, serializerSettings);
        }

        [Route("ConvertWorkflowObjectToXaml")]
        [HttpPost]
        public async Task<string> ConvertWorkflowObjectToXaml([FromBody] string workflowModel)
        {
            return await _workflowDesignerService.ConvertWorkflowObjectToXaml(workflowModel);
        }
    }
}
