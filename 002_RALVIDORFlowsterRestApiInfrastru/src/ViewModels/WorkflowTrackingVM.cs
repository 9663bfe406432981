/*
 * Carries a workflow Guid string with nullable Take and Skip values. The three-argument
 * constructor sets all three, and the empty one leaves them null.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowTrackingVM
    {
        public WorkflowTrackingVM() { }
        public WorkflowTrackingVM(string wfGuid, int? take, int? skip)
        {
            this.WfGuid = wfGuid;
            this.Take = take;
            this.Skip = skip;
        }
        public string WfGuid { get; set; }
        public int? Take { get; set; }
        public int? Skip { get; set; }
    }
}
