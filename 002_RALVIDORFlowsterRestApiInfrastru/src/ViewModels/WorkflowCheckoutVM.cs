/*
 * Check-out of a timestamp for a GroupChildId on a named machine; the full constructor fills all
 * three, the empty one leaves defaults.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowCheckoutVM
    {
        public WorkflowCheckoutVM()
        { }

        public WorkflowCheckoutVM(int timestampId, int groupChildId, string machine)
        {
            TimestampId = timestampId;
            GroupChildId = groupChildId;
            Machine = machine;
        }

        public int TimestampId { get; set; }
        public int GroupChildId { get; set; }
        public string Machine { get; set; }
    }
}
