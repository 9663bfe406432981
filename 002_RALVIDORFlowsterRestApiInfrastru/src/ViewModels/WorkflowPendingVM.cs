/*
 * One page of PendingReportingDto rows with a TotalCount, built empty or from both values.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowPendingVM
    {
        public List<PendingReportingDto> WorkflowPendings { get; set; }
        public int TotalCount { get; set; }

        public WorkflowPendingVM() { }

        /// <summary>
        /// Stores the passed list itself, not a copy.
        /// </summary>
        public WorkflowPendingVM(List<PendingReportingDto> workflowPendings, int totalCount)
        {
            WorkflowPendings = workflowPendings;
            TotalCount = totalCount;
        }
    }
}
