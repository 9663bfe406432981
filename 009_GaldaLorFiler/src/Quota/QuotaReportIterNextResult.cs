/*
 * Holds the reply to one quota-report-iter-next call: a quotas wrapper of quota-info elements read
 * into QuotaInfo objects, plus a records count.
 */
namespace GaldaLor.Filer.Quota {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QuotaReportIterNextResult : global::GaldaLor.ApiResult {
        private QuotaInfo[] QuotasField;
        /// <summary>
        /// Taken as-is from the records element; nothing here checks it against Quotas.Length.
        /// </summary>
        private long? RecordsField;
        /// <summary>
        /// Null when the reply carries no quotas element.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("quotas")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("quota-info")]
        public QuotaInfo[] Quotas {
            get {
                return this.QuotasField;
            }
            set {
                this.QuotasField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("records")]
        public long? Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }
}
