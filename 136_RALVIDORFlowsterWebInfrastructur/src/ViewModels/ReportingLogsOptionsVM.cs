using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    /// this class is responsible for all the options specified as search criteria for retrieving the history logs
    public class ReportingLogsOptionsVM
    {
        /// <summary>
        /// FromDate and ToDate are unvalidated strings, and the paging and sorting fields mirror
        /// HistoryFilterOptionsVM.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }        
        public int DisplayStart { get; set; }
        public int DisplayLength { get; set; }
        public int SortColumn { get; set; }
        public string SortDirection { get; set; }
    }
}
