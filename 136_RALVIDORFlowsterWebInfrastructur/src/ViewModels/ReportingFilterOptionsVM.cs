/*
 * Workflow report search criteria: user, workflow, tracking, approver and status filters, with a
 * date range and argument value as strings. It also carries paging by start and length, and
 * sorting by column index and direction.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    public class ReportingFilterOptionsVM
    {
        public bool ShowApprovalWorkflows { get; set; }
        public string UserName { get; set; }
        public string WorkflowName { get; set; }
        public string Tracking { get; set; }
        public string ApprovedByUser { get; set; }
        public bool IsForRunningWfs { get; set; }
        public bool ShowWorkflowsWithApproval { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string WorkflowStatus { get; set; }
        public string InArgumentValue { get; set; }
        public int DisplayStart { get; set; }
        public int DisplayLength { get; set; }
        public int SortColumn { get; set; }
        public string SortDirection { get; set; }

        // Retrieve interval
        public String RunningWorkflowStartInterval { get; set; } = null;
        /// <summary>
        /// Both running-workflow interval bounds default to null, so no interval is set unless a
        /// caller assigns one.
        /// </summary>
        public String RunningWorkflowEndInterval { get; set; } = null;
    }
}
