using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Sectrace {
    /// <summary>
    /// Input parameters for SecurityTraceResultShow.
    /// </summary>
    [XmlRoot("security-trace-result-show")]
    public class SecurityTraceResultShow : NaApi<SecurityTraceResultShowResult> {
        /// <summary>
        /// Same record type as Query and AttributesList. The fields set here choose what each
        /// returned log entry carries.
        /// </summary>
        [XmlElement("desired-attributes")]
        public SecurityTraceResultsLogs DesiredAttributes { get; set; }

        /// <summary>
        /// The maximum number of records to return in this call.
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords { get { return _maxRecords; } set { _maxRecords = value; _maxRecordsSpecified = true; } }
        /// <summary>
        /// Leaving this unset keeps both the value null and the flag false. To read every trace
        /// entry, repeat the call while NextTag comes back non-null, passing it as Tag.
        /// </summary>
        private long? _maxRecords;
        private bool _maxRecordsSpecified;

        /// <summary>
        /// Filter over trace log records, for example one Vserver, or a Result of "deny".
        /// </summary>
        [XmlElement("query")]
        public SecurityTraceResultsLogs Query { get; set; }

        /// <summary>
        /// Tag from a previous call.
        /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    /// <summary>
    /// Output results of SecurityTraceResultShow.
    /// </summary>
    [XmlRoot("results")]
    public class SecurityTraceResultShowResult : ApiResult {
        /// <summary>
        /// Stores the results of the security trace
        /// </summary>
        [XmlArray("attributes-list"), XmlArrayItem("security-trace-results-logs")]
        public SecurityTraceResultsLogs[] AttributesList { get; set; }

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
