/*
 * Search criteria for pending workflows: id, name, runtime group and binding, submit time and a
 * date range as strings. Paging starts at DisplayStart for DisplayLength rows, and sorting uses a
 * column index and direction.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    public class ReportingPendingFilterOptionsVM
    {
        public int Id { get; set; }
        public string WorkflowName { get; set; }
        public string RuntimeGroup { get; set; }
        public string RuntimeBinding { get; set; }
        public string SubmittedAt { get; set; }
        public int DisplayStart { get; set; }
        public int DisplayLength { get; set; }
        public int SortColumn { get; set; }
        public string SortDirection { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
