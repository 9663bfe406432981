/*
 * One page of WorkflowReportingDto rows with a TotalCount, built empty or from both values at
 * once.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowReportingVM
    {
        public List<WorkflowReportingDto> WorkflowReports { get; set; }
        public int TotalCount { get; set; }

        public WorkflowReportingVM() { }

        /// <summary>
        /// Keeps the passed list reference, so later changes to it show through WorkflowReports.
        /// </summary>
        public WorkflowReportingVM(List<WorkflowReportingDto> workflowReports, int totalCount)
        {
            WorkflowReports = workflowReports;
            TotalCount = totalCount;
        }
    }
}
