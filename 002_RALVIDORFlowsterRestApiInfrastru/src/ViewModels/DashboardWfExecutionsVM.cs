/*
 * Carries execution counts per workflow for a dashboard: a list of workflow name and count pairs,
 * plus one display name for the whole set.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardWfExecutionsVM
    {
        public List<DashboardWfExecutions> Executions { get; set; }
        public string DisplayName { get; set; }
    }

    public class DashboardWfExecutions
    {
        public string WfName { get; set; }
        public int WfExecutionsCount { get; set; }
    }
}
