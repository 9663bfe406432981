/*
 * Filter for workflow statistics: page size and page, approval and refresh flags, date, user,
 * domain, workflow and tracking filters, an optional state and a dashboard sort column.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowStatisticsFilterVM
    {
        public int PageSize { get; set; }

        public int Page { get; set; }

        public bool ShowApproval { get; set; }

        public bool ShowApprovalActivity { get; set; }

        public bool RefreshRequired { get; set; }

        public DateTime? WorkflowStartFilter { get; set; }

        public DateTime? WorkflowEndFilter { get; set; }

        public string UserFilter { get; set; }

        public string Domain { get; set; }

        public string WorkflowFilter { get; set; }

        /// <summary>
        /// Nullable, so no status filter stays distinct from every WorkflowStateEnum value.
        /// </summary>
        public WorkflowStateEnum? Status { get; set; }

        public ReportingSortColumnEnum DashboardSortColumn { get; set; }

        public string TrackingValue { get; set; }
    }
}
