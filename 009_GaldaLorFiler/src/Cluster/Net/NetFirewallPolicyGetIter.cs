/*
 * Describes one net-firewall-policy-get-iter request for XML serialization, and NaApi binds
 * NetFirewallPolicyGetIterResult to it as the response type. Query and DesiredAttributes each take
 * a NetFirewallPolicyInfo, and max-records and tag carry paging input. The result type has a
 * matching next-tag string.
 */
namespace GaldaLor.Filer.Cluster.Net
{
    using global::System.Xml.Serialization;

    [XmlRoot("net-firewall-policy-get-iter")]

    public partial class NetFirewallPolicyGetIter : NaApi<NetFirewallPolicyGetIterResult>
    {
        private NetFirewallPolicyInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// XmlSerializer checks this flag to decide whether to write max-records, and XmlIgnore
        /// keeps the flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private NetFirewallPolicyInfo QueryField;
        private string TagField;
        /// <summary>
        /// Attributes of type NetFirewallPolicyInfo returned by this method
        /// </summary>
        [XmlElement("desired-attributes")]
        public NetFirewallPolicyInfo DesiredAttributes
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
                // Any assignment sets the flag, even one of null, and nothing in this class clears
                // it again.
                MaxRecordsSpecified=true;
            }
        }
        
        /// <summary>
        /// Query of type NetFirewallPolicyInfo
        /// </summary>
        [XmlElement("query")]
        public NetFirewallPolicyInfo Query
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
