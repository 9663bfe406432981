/*
 * Filter and paging request for the reporting summary: page size, number, sort column and report
 * type, with optional text, date, user and workflow id filters.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowReportingSummaryFiltersVM
    {
        /// <summary>
        /// [Required] cannot detect absence on int and enum properties; an unsent PageSize stays 0.
        /// </summary>
        [Required]
        public int PageSize { get; set; }

        [Required]
        public int PageNumber { get; set; }

        [Required]
        public ReportingSortColumnEnum SortColumn { get; set; }

        /// <summary>
        /// Plain bool, so an unsent value reads false.
        /// </summary>
        public bool ShowOnlyApprovalWfs { get; set; }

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
        /// Nullable, so null means no user id filter was sent.
        /// </summary>
        public int? UserId { get; set; }

        /// <summary>
        /// Backing field whose property only reads and writes it, behaving like an auto-property,
        /// as with the end interval below.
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

        [Required]
        public ReportType ReportType { get; set; }

        /// <summary>
        /// Null unless a list is sent; an empty list is a different value from null.
        /// </summary>
        public List<int> WorkflowIds { get; set; }
    }
}
