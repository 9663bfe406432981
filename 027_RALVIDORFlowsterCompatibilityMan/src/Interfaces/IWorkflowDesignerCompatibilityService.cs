/*
 * Contract for converting a workflow from a XAML source string to an ActivityInfoModel, and from a
 * stringified model back to XAML.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.CompatibilityManagementService.Interfaces
{
    public interface IWorkflowDesignerCompatibilityService
    {
        Task<ActivityInfoModel> GetWorkflowStructureBySource(string source);
        Task<string> ConvertWorkflowObjectToXaml(string workflowModelStringified);
    }
}
