/*
 * Event report filter: a name and a date range kept as strings.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Event
{
    public class ReportingFilterOptionsEventings
    {
        public string Name { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
