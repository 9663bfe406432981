/*
 * Admin session report filter: a user name and a date range as strings.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    public class ReportingFilterOptionsAdminSessions
    {
        public string UserName { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
