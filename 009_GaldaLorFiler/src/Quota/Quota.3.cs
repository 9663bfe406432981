using System.Xml.Serialization;
///
/// GaldaLor.Filer.Quota
///
namespace GaldaLor.Filer.Quota {
    ///
    /// quota-report-iter-start
    ///
    [XmlRoot("quota-report-iter-start")]
    public class QuotaReportIterStart : NaApi<QuotaReportIterStartResult> {
        /// path element
        [XmlElement("path")]
        public string Path { get; set; }

        /// volume element
        [XmlElement("volume")]
        public string Volume { get; set; }
    }
    ///
    /// quota-report-iter-start result
    ///
    [XmlRoot("results")]
    public class QuotaReportIterStartResult : ApiResult {
        /// error info
        [XmlElement("error")]
        public Error Error { get; set; }

        /// records info
        [XmlElement("records")]
        public long? Records { get; set; }

        /// tag info
        [XmlElement("tag")]
        public string Tag { get; set; }
    }
    ///
    /// quota-get-entry
    ///
    [XmlRoot("quota-get-entry")]
    public class QuotaGetEntry : NaApi<QuotaGetEntryResult> {
        /// qtree element
        [XmlElement("qtree")]
        public string Qtree { get; set; }

        /// quota-target element
        [XmlElement("quota-target")]
        public string QuotaTarget { get; set; }

        /// quota-type element
        [XmlElement("quota-type")]
        public string QuotaType { get; set; }

        /// volume element
        [XmlElement("volume")]
        public string Volume { get; set; }
    }
}
