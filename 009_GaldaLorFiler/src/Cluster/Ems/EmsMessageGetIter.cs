/*
 * Maps ems-message-get-iter for XmlSerializer: the request carries an EmsMessageInfo query, a
 * desired-attributes template, an optional record limit and a tag. Its NaApi generic argument
 * pairs it with a results reply holding the matching messages, a next-tag string and a record
 * count.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ems
{
    [XmlRoot(ElementName = "ems-message-get-iter")]
    public partial class EmsMessageGetIter : NaApi<EmsMessageGetIterResult>
    {
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement(ElementName = "desired-attributes")]
        public EmsMessageInfo DesiredAttributes { get; set; }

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
        public EmsMessageInfo Query { get; set; }

        [XmlElement(ElementName = "tag")]
        public string Tag { get; set; }
    }

    [XmlRoot(ElementName = "results")]
    public class EmsMessageGetIterResult : ApiResult
    {
        /// <summary>
        /// Each ems-message-info child of the attributes-list wrapper becomes one array element;
        /// without the wrapper the array stays null.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("ems-message-info")]
        public EmsMessageInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement(ElementName = "num-records")]
        public long? NumRecords { get; set; }
        
    }
}
