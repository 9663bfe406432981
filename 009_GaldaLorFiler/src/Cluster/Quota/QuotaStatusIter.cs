using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Quota {
    /// <summary>
    /// Input parameters for QuotaStatusIter. <p> gets the status of a quota instance
    /// </summary>
    [XmlRoot("quota-status-iter")]
    public class QuotaStatusIter : NaApi<QuotaStatusIterResult> {
        /// <summary>
        /// Selects which QuotaStatusAttributes fields come back. It shares a type with Query but
        /// plays a different role.
        /// </summary>
        [XmlElement("desired-attributes")]
        public QuotaStatusAttributes DesiredAttributes { get; set; }

        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords { get { return _maxRecords; } set { _maxRecords = value; _maxRecordsSpecified = true; } }
        /// <summary>
        /// With the default of 20, 50 quota entries need three calls returning 20, 20 and 10,
        /// chained by passing each NextTag back as Tag.
        /// </summary>
        private long? _maxRecords;
        private bool _maxRecordsSpecified;

        /// <summary>
        /// Restricts which quota instances are reported.
        /// </summary>
        [XmlElement("query")]
        public QuotaStatusAttributes Query { get; set; }

        /// <summary>
        /// Tag from a previous call.
        /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    /// <summary>
    /// Output results of QuotaStatusIter.
    /// </summary>
    [XmlRoot("results")]
    public class QuotaStatusIterResult : ApiResult {
        /// <summary>
        /// quota status info
        /// </summary>
        [XmlArray("attributes-list"), XmlArrayItem("quota-status-attributes")]
        public QuotaStatusAttributes[] AttributesList { get; set; }

        /// <summary>
        /// Tag for the next set of records, if any remain after returning the maximum number requested.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        /// <summary>
        /// Number of records returned in this request.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
