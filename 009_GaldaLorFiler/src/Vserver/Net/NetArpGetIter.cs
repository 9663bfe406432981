/*
 * Paged ARP lookup. The request supplies a NetArpInfo query, a NetArpInfo of wanted attributes, a
 * page size and a tag. The reply returns net-arp-info records, their count and a next tag.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    [XmlRoot("net-arp-get-iter")]
    public partial class NetArpGetIter : NaApi<NetArpGetIterResult>
    {
        private long? MaxRecordsField;
        /// <summary>
        /// XmlSerializer writes max-records only after MaxRecords is assigned, because that setter
        /// raises this flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement("desired-attributes")]
        public NetArpInfo DesiredAttributes { get; set; }
        
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }
        
        [XmlElement("query")]
        public NetArpInfo Query { get; set; }
        
        [XmlElement("tag")]
        public string Tag { get; set; }
        
    }

    [XmlRoot("results")]
    public class NetArpGetIterResult : ApiResult
    {
        /// <summary>
        /// XmlArray reads the entries from the attributes-list wrapper. An empty wrapper yields an
        /// empty array, and an absent one leaves the property null.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("net-arp-info")]
        public NetArpInfo[] AttributesList { get; set; }
        
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
        
        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
        
    }
}
