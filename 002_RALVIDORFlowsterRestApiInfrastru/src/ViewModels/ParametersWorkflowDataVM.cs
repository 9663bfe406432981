/*
 * Workflow identity used for parameters: optional timestamp and workflow ids, a display name and a
 * category.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ParametersWorkflowDataVM
    {
        public int? TimestampId { get; set; }
        public int? WorkflowId { get; set; }
        public string WfDisplayName { get; set; }
        public string WfCategory { get; set; }
    }
}
