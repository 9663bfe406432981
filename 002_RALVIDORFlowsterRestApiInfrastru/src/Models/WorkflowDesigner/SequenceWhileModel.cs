/*
 * While node whose Body holds the looped activity.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner
{
    public class SequenceWhileModel : ActivityInfoModel
    {
        public ActivityInfoModel Body { get; set; }
    }
}
