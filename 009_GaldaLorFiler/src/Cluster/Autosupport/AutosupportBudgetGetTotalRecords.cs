using GaldaLor.Filer.Cluster.Autosupport;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Autosupport {
    /// <summary>
    /// Get the total count of the records in the AutoSupport
    /// budget table
    /// </summary>
    [XmlRoot("autosupport-budget-get-total-records")]
    public class AutosupportBudgetGetTotalRecords : NaApi<AutosupportBudgetGetTotalRecordsResult>{
    }

    [XmlRoot("results")]
    public partial class AutosupportBudgetGetTotalRecordsResult : ApiResult {
        private decimal? CountField;


        /// <summary>
        /// Element count ([IntegerDecimal]) count
        /// </summary>
        [XmlElement("count")]
        public decimal? Count { 
            // Held in decimal?, so a total beyond long range still parses. It is null when the
            // reply has no count element.
            get { return this.CountField; }
            set { this.CountField = value; }
        }
    }
}
