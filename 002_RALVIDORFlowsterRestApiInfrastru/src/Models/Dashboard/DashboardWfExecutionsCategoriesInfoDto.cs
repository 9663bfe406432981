using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard
{
    /// <summary>
    /// Request of the categories the executions widget can report on.
    /// </summary>
    public class DashboardWfExecutionsCategoriesInfoDto
    {
        /// <summary>
        /// The signed-in user the widget reports for.
        /// </summary>
        public int UserId { get; set; }
    }
}
