/*
 * Pairs a request that declares no parameters of its own, "autosupport-history-get-total-records",
 * with a reply that holds one decimal count.
 */
using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Autosupport
{
    /// <summary>
    /// Declares no members of its own. Only the root element name is set here.
    /// </summary>
    [XmlRootAttribute("autosupport-history-get-total-records")]
    public class AutosupportHistoryGetTotalRecords : NaApi<AutosupportHistoryGetTotalRecordsResult>
    {
    }
    
    [XmlRootAttribute("results")]
    public partial class AutosupportHistoryGetTotalRecordsResult : ApiResult
    {
        /// <summary>
        /// Stays null when the reply has no count element.
        /// </summary>
        private global::System.Nullable<decimal> CountField;

        #region Properties

        [XmlElementAttribute("count")]
        public global::System.Nullable<decimal> Count {
            get { return CountField; }
            set { CountField = value; }
        }

        #endregion
    }
}
