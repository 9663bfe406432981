/*
 * Workflow counters: existing and active counts, each paired with a total, plus a running count.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardWfCounterVM
    {
        public int ExistingWfs { get; set; }
        public int TotalExistingWfs { get; set; }

        public int ActiveWfs { get; set; }
        public int TotalActiveWfs { get; set; }

        public int RunningWfs { get; set; }
    }
}
