using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard
{
    /// <summary>
    /// Request of the execution-usage widget: the user's executions between StartDate and EndDate.
    /// </summary>
    public class DashboardWfExecutionUsageInfoDto
    {
        /// <summary>
        /// The signed-in user the widget reports for.
        /// </summary>
        public int UserId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
