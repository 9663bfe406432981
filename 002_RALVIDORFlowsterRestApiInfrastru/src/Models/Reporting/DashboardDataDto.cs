/*
 * Carries four lists of label and count pairs for a dashboard, all created empty by the
 * constructor.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting
{
    public class DashboardDataDto
    {
        public List<KeyValuePair<string, int>> TopWorkflows { get; set; }

        public List<KeyValuePair<string, int>> TopUsers { get; set; }

        public List<KeyValuePair<string, int>> CompletedWorkflows { get; set; }

        public List<KeyValuePair<string, int>> RemainingWorkflows { get; set; }

        /// <summary>
        /// Creating all four lists here means a new instance never exposes a null list; these
        /// KeyValuePair lists keep insertion order and allow repeated labels.
        /// </summary>
        public DashboardDataDto()
        {
            TopWorkflows = new List<KeyValuePair<string, int>>();
            TopUsers = new List<KeyValuePair<string, int>>();
            CompletedWorkflows = new List<KeyValuePair<string, int>>();
            RemainingWorkflows = new List<KeyValuePair<string, int>>();
        }
    }
}
