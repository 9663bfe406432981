/*
 * Describes one net-ndp-prefix-get-iter request for XML serialization, and NaApi binds
 * NetNdpPrefixGetIterResult to it as the response type. NetNdpPrefixInfo objects serve as both the
 * query filter and the desired-attributes template. MaxRecords and Tag carry paging input, and the
 * result exposes a next-tag string of the same type as Tag.
 */
namespace GaldaLor.Filer.Cluster.Net
{
    using global::System.Xml.Serialization;

    [XmlRoot("net-ndp-prefix-get-iter")]

    public partial class NetNdpPrefixGetIter : NaApi<NetNdpPrefixGetIterResult>
    {
        private NetNdpPrefixInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// This flag is not serialized itself, but it decides whether max-records appears in the
        /// output.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private NetNdpPrefixInfo QueryField;
        private string TagField;
        /// <summary>
        /// Attributes of type NetNdpPrefixInfo returned by this method
        /// </summary>
        [XmlElement("desired-attributes")]
        public NetNdpPrefixInfo DesiredAttributes
        {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField=value;}
        }
        
        /// <summary>
        /// long Element maxRecords
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            set 
            {
                MaxRecordsField=value; 
                // Because the flag is set on every write, assigning null still marks max-records
                // as specified until a caller resets the flag.
                MaxRecordsSpecified=true;
            }
        }
        
        /// <summary>
        /// Query of type NetNdpPrefixInfo
        /// </summary>
        [XmlElement("query")]
        public NetNdpPrefixInfo Query
        {
            get { return QueryField; }
            set { QueryField=value;}
        }
        
        /// <summary>
        /// string Element tag
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            get { return TagField; }
            set { TagField=value;}
        }
    }
}
