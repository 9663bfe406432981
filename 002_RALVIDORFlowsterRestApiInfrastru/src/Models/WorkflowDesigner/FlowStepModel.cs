/*
 * Flow step node holding its Action and a link to the Next node.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner
{
    public class FlowStepModel : ActivityInfoModel
    {
        public ActivityInfoModel Action { get; set; }
        public ActivityInfoModel Next { get; set; }
    }
}
