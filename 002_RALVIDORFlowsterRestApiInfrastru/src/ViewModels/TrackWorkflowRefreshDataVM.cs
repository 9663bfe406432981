/*
 * Two string collections, details and outputs, for refreshing a tracked workflow.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class TrackWorkflowRefreshDataVM
    {
        public ICollection<string> Details { get; set; }

        public ICollection<string> Outputs { get; set; }
    }
}
