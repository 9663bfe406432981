using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard
{
    /// <summary>
    /// Request of the users-counter widget.
    /// </summary>
    public class DashboardUsersCounterInfoDto
    {
        /// <summary>
        /// The signed-in user the widget reports for.
        /// </summary>
        public int UserId { get; set; }
    }
}
