/*
 * Carries a list of workflows for a dashboard, each entry pairing a workflow name with its
 * execution count.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardWfTopVM
    {
        public List<DashboardWfTopExecutions> Workflows { get; set; }
    }

    public class DashboardWfTopExecutions
    {
        public string WfName { get; set; }
        public int WfExecutionsCount { get; set; }
    }
}
