/*
 * Maps fcp-service-get-iter for XmlSerializer: the request carries an FcpServiceInfo query, a
 * desired-attributes template, an optional record limit and a tag. Its NaApi generic argument
 * pairs it with a results reply holding the matching services, a next-tag string and a record
 * count.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Fcp
{
    [XmlRoot(ElementName = "fcp-service-get-iter")]
    public partial class FcpServiceGetIter : NaApi<FcpServiceGetIterResult>
    {
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement(ElementName = "desired-attributes")]
        public FcpServiceInfo DesiredAttributes { get; set; }

        [XmlElement(ElementName = "max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        [XmlElement(ElementName = "query")]
        public FcpServiceInfo Query { get; set; }

        [XmlElement(ElementName = "tag")]
        public string Tag { get; set; }
    }

    [XmlRoot(ElementName = "results")]
    public class FcpServiceGetIterResult : ApiResult
    {
        /// <summary>
        /// Each fcp-service-info child of the attributes-list wrapper becomes one array element;
        /// without the wrapper the array stays null.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("fcp-service-info")]
        public FcpServiceInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement(ElementName = "num-records")]
        public long? NumRecords { get; set; }
        
    }
}
