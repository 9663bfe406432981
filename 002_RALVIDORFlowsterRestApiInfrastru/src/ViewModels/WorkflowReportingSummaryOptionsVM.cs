/*
 * Paging, sort and filter options for the reporting summary, like
 * WorkflowReportingSummaryFiltersVM but with two required approval flags and IsForRunningWfs, and
 * no user id or workflow id list.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowReportingSummaryOptionsVM
    {
        /// <summary>
        /// Like PageNumber below, [Required] on an int never fails, so an unsent value stays 0.
        /// </summary>
        [Required]
        public int PageSize { get; set; }

        [Required]
        public int PageNumber { get; set; }

        [Required]
        public ReportingSortColumnEnum SortColumn { get; set; }

        /// <summary>
        /// [Required] on a bool never fails, so an unsent ShowApproval reads false.
        /// </summary>
        [Required]
        public bool ShowApproval { get; set; }

        [Required]
        public bool ShowApprovalActivity { get; set; }

        public DateTime? WorkflowStartFilter { get; set; }

        public DateTime? WorkflowEndFilter { get; set; }

        public string UserFilter { get; set; }

        public string Domain { get; set; }

        public string WorkflowNameFilter { get; set; }

        public string Status { get; set; }

        public string TrackingValue { get; set; }

        public string ApprovedByUser { get; set; }

        public string ParameterValue { get; set; }

        /// <summary>
        /// Backing field with pass-through accessors; both running-interval properties behave like
        /// auto-properties.
        /// </summary>
        private DateTime? runningWorkflowStartInterval;

        public DateTime? RunningWorkflowStartInterval
        {
            get { return runningWorkflowStartInterval; }
            set { runningWorkflowStartInterval = value; }
        }

        private DateTime? runningWorkflowEndInterval;

        public DateTime? RunningWorkflowEndInterval
        {
            get { return runningWorkflowEndInterval; }
            set { runningWorkflowEndInterval = value; }
        }

        /// <summary>
        /// Plain bool; false when not sent.
        /// </summary>
        public bool IsForRunningWfs { get; set; }
    }
}
