/*
 * Filtered count beside a sorted list of WfLog rows.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowReportingFilteredSortedVM
    {
        public int FilteredCount { get; set; }
        public List<WfLog> SortedWfLog { get; set; }
    }
}
