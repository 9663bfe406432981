using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    /// this class is responsible for all the options specified as search criteria for retrieving the history logs
    public class HistoryFilterOptionsVM
    {
        public bool ShowApproval { get; set; }
        public string WfName { get; set; }
        public string WfStatus { get; set; }
        /// <summary>
        /// Start and end travel as unparsed strings, and this class enforces no format on them.
        /// </summary>
        public string WfStart { get; set; }
        public string WfEnd { get; set; }
        public int DisplayStart { get; set; }
        public int DisplayLength { get; set; }
        public int SortColumn { get; set; }
        public string SortDirection { get; set; }
    }
}
