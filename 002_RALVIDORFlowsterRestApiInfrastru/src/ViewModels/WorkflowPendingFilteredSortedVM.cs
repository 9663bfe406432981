using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowPendingFilteredSortedVM
    {
        /// <summary>
        /// The count is held separately from the list, so the two may differ.
        /// </summary>
        public int FilteredCount { get; set; }
        public List<PendingWorkflows> SortedWfPending { get; set; }
    }
}
