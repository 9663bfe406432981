/*
 * Filter for loading workflow timestamps by category name or ids, display name, approval-only and
 * whether to load source; it declares no parameterless constructor.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowTimestampFilterVM
    {
        /// <summary>
        /// A public field, not a property; its null initializer is always overwritten by the
        /// constructor argument.
        /// </summary>
        public List<int> CategoryIds = null;
        public WorkflowTimestampFilterVM(string categoryName, string displayName, bool onlyApproval, bool loadSource, List<int> categoryIds)
        {
            CategoryName = categoryName;
            DisplayName = displayName;
            OnlyApproval = onlyApproval;
            LoadSource = loadSource;
            CategoryIds = categoryIds;
        }

        public string CategoryName { get; set; }

        public string DisplayName { get; set; }

        public bool OnlyApproval { get; set; }

        public bool LoadSource { get; set; }
    }
}
