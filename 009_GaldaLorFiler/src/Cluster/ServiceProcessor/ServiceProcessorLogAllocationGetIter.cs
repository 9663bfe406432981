/*
 * Request and reply classes for a listing call over service-processor log allocations, mapped to
 * XML with XmlSerializer attributes. The request is tied to its reply type through the generic
 * argument of NaApi. Query and DesiredAttributes use the same ServiceProcessorLogInfo type as each
 * item the reply returns in AttributesList.
 */
namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
    using global::System.Xml.Serialization;

    [XmlRoot("service-processor-log-allocation-get-iter")]
    public partial class ServiceProcessorLogAllocationGetIter: NaApi<ServiceProcessorLogAllocationGetIterResult>
    {
        /// <summary>
        /// XmlSerializer writes max-records only while this flag is true. The MaxRecords setter
        /// sets it on any assignment, null included, and nothing here resets it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private long? maxRecords;

        [XmlElement("desired-attributes")]
        public ServiceProcessorLogInfo DesiredAttributes { get; set; }
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return maxRecords; }
            set { maxRecords = value; MaxRecordsSpecified = true; }
        }
        [XmlElement("query")]
        public ServiceProcessorLogInfo Query { get; set; }
        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class ServiceProcessorLogAllocationGetIterResult: ApiResult
    {
        [XmlArray("attributes-list")]
        [XmlArrayItem("service-processor-log-info")]
        public ServiceProcessorLogInfo[] AttributesList { get; set; }
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
