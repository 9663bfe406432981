/*
 * Asynchronous contract that turns workflow source into an activity model and converts a workflow
 * model string to XAML.
 */
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Interfaces
{
    public interface IWorkflowDesignerService
    {
        Task<ActivityInfoModel> GetWorkflowBySource(string source);

        Task<string> ConvertWorkflowObjectToXaml(string wfModel);
    }
}
