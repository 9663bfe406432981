/*
 * Paged firewall-policy lookup. A NetFirewallPolicyInfo serves both as the query filter and as the
 * template of attributes to return. max-records and tag go out with the request, and next-tag and
 * num-records come back with the net-firewall-policy-info records.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    [XmlRoot("net-firewall-policy-get-iter")]
    public partial class NetFirewallPolicyGetIter : NaApi<NetFirewallPolicyGetIterResult>
    {
        private long? MaxRecordsField;
        /// <summary>
        /// Raised by the MaxRecords setter. While this flag is false, XmlSerializer leaves
        /// max-records out of the request.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement("desired-attributes")]
        public NetFirewallPolicyInfo DesiredAttributes { get; set; }
        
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
        public NetFirewallPolicyInfo Query { get; set; }
        
        [XmlElement("tag")]
        public string Tag { get; set; }
        
    }

    [XmlRoot("results")]
    public class NetFirewallPolicyGetIterResult : ApiResult
    {
        [XmlArray("attributes-list")]
        [XmlArrayItem("net-firewall-policy-info")]
        public NetFirewallPolicyInfo[] AttributesList { get; set; }
        
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
        
        /// <summary>
        /// Nullable, so a reply without num-records leaves this null rather than zero.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
        
    }
}
