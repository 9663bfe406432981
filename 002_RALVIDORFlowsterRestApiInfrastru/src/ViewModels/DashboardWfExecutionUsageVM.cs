/*
 * Carries dashboard usage data as a list of points, each pairing a timestamp with a workflow
 * execution count.
 */
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardWfExecutionUsageVM
    {
        public List<DashboardWfUsageExecutions> Executions{ get; set; }
    }

    public class DashboardWfUsageExecutions
    {
        public DateTime Timestamp { get; set; }
        public int WfExecutionsCount { get; set; }
    }
}
