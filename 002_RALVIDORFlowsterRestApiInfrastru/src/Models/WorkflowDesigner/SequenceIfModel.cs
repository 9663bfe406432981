/*
 * If node with a Then child and an Else child.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner
{
    public class SequenceIfModel : ActivityInfoModel
    {
        public ActivityInfoModel Then { get; set; }
        public ActivityInfoModel Else { get; set; }
    }
}
