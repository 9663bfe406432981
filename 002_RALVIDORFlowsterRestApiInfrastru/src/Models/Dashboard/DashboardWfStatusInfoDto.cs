using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard
{
    /// <summary>
    /// Request of the workflow-status widget: the executions of the last IntervalDays days (0: no limit).
    /// </summary>
    public class DashboardWfStatusInfoDto
    {
        /// <summary>
        /// The signed-in user the widget reports for.
        /// </summary>
        public int? UserId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int IntervalDays { get; set; }
    }
}
