using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard
{
    /// <summary>
    /// Request of the executions widget: the chosen workflow versions, shown as chart (DisplayType 0) or table (1) under DisplayName; ReportOnlyActiveTimestamps 1 limits it to active timestamps.
    /// </summary>
    public class DashboardWfExecutionsInfoDto
    {
        /// <summary>
        /// The signed-in user the widget reports for.
        /// </summary>
        public int UserId { get; set; }
        public List<string> SelectedWfVersionIds { get; set; }
        public int ReportOnlyActiveTimestamps { get; set; }
        public string DisplayName { get; set; }
        public int DisplayType { get; set; }
    }
}
