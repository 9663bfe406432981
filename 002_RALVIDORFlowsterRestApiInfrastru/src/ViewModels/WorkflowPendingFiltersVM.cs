/*
 * Filter and paging request for pending-workflow reports: required page size, page number, sort
 * column and report type, with optional name and date filters.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowPendingFiltersVM
    {
        /// <summary>
        /// [Required] on int and enum properties never fails; absent values stay 0 or the enum
        /// default.
        /// </summary>
        [Required]
        public int PageSize { get; set; }

        [Required]
        public int PageNumber { get; set; }

        [Required]
        public ReportingPendingSortColumnEnum SortColumn { get; set; }

        public string WorkflowName { get; set; }

        public DateTime? SubmittedAt { get; set; }

        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        [Required]
        public ReportType ReportType { get; set; }

        // Arguments of the dbo.ExecutedWorkflowYearFilter procedure (GetExecutedWfCount).
        public string Description { get; set; }
        public string SubsidiaryDescription { get; set; }
        public string WfDescription { get; set; }
        /// <summary>
        /// Not nullable, so unlike FromDate and ToDate these read DateTime.MinValue when not sent.
        /// </summary>
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public int IdWorkflow { get; set; }
        public string Status { get; set; }
        public string SortField { get; set; }
        public string Order { get; set; }
        /// <summary>
        /// Separate from PageNumber above; neither property is derived from the other.
        /// </summary>
        public int Page { get; set; }
    }
}
