/*
 * Declares asynchronous operations that read a workflow's activity structure from a source string
 * and convert a stringified workflow object into XAML.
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
