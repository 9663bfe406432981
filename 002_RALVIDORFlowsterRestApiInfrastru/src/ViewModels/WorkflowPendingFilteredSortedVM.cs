/*
 * Result holder with two groups of fields: a filtered count with sorted pending workflows, and
 * paged workflow log rows with totals, date range and sort settings.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowPendingFilteredSortedVM
    {
        public int FilteredCount { get; set; }
        public List<PendingWorkflows> SortedWfPending { get; set; }

        // One page of the dbo.ExecutedWorkflowYearFilter procedure's rows (GetExecutedWfCount).
        public int TotCount { get; set; }
        /// <summary>
        /// Set directly rather than computed from TotCount and PageSize.
        /// </summary>
        public int TotPages { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public List<WfLog> WfInstance { get; set; }
        public string Order { get; set; }
        public int Page { get; set; }
        public int PageSize { get; set; }
        public string SortField { get; set; }
    }
}
