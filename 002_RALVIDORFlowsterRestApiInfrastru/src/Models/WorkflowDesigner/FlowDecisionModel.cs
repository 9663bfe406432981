/*
 * Decision node with one child for the True branch and one for the False branch.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner
{
    public class FlowDecisionModel : ActivityInfoModel
    {
        public ActivityInfoModel True { get; set; }
        public ActivityInfoModel False { get; set; }
    }
}
