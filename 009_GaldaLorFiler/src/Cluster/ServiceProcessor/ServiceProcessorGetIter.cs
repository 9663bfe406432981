using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.ServiceProcessor {
    /// <summary>
    /// Input parameters for ServiceProcessorGetIter.
    /// </summary>
    [XmlRoot("service-processor-get-iter")]
    public class ServiceProcessorGetIter : NaApi<ServiceProcessorGetIterResult> {
        [XmlElement("desired-attributes")]
        public ServiceProcessorInfo DesiredAttributes { get; set; }

        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords { get { return _maxRecords; } set { _maxRecords = value; _maxRecordsSpecified = true; } }
        /// <summary>
        /// Paging size for one call. With the default of 20 and 45 matching processors, three calls
        /// return 20, 20 and 5. Each call after the first passes the previous NextTag as Tag.
        /// </summary>
        private long? _maxRecords;
        private bool _maxRecordsSpecified;

        /// <summary>
        /// Filter: records are matched against the fields set here, while DesiredAttributes shapes
        /// what each returned record holds.
        /// </summary>
        [XmlElement("query")]
        public ServiceProcessorInfo Query { get; set; }

        /// <summary>
        /// Tag from a previous call.
        /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    /// <summary>
    /// Output results of ServiceProcessorGetIter.
    /// </summary>
    [XmlRoot("results")]
    public class ServiceProcessorGetIterResult : ApiResult {
        /// <summary>
        /// Service Processor Info.
        /// </summary>
        [XmlArray("attributes-list"), XmlArrayItem("service-processor-info")]
        public ServiceProcessorInfo[] AttributesList { get; set; }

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
