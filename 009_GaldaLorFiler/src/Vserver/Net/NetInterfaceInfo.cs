/*
 * Describes one network interface as the net-interface-info element, which XmlSerializer uses both
 * to read replies and to write requests. Seven optional scalars each pair a nullable backing field
 * with a public Specified flag raised by the property setter. Those scalars are
 * force-subnet-association, is-auto-revert, is-dns-update-enabled, is-home, is-ipv4-link-local,
 * listen-for-dns-query and netmask-length, and they appear in written XML only once assigned. All
 * other members are strings or a string array, which XmlSerializer omits when null.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    [XmlRoot("net-interface-info")]
    public partial class NetInterfaceInfo : NaSerializable
    {
        private bool? ForceSubnetAssociationField;
        /// <summary>
        /// Flag fields carry XmlIgnore so they never become elements themselves. XmlSerializer
        /// finds them through the PropertyNameSpecified naming convention.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSubnetAssociationSpecified;
        private bool? IsAutoRevertField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutoRevertSpecified;
        private bool? IsDnsUpdateEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDnsUpdateEnabledSpecified;
        private bool? IsHomeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHomeSpecified;
        private bool? IsIpv4LinkLocalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsIpv4LinkLocalSpecified;
        private bool? ListenForDnsQueryField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ListenForDnsQuerySpecified;
        private long? NetmaskLengthField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NetmaskLengthSpecified;
        [XmlElement("address")]
        public string Address { get; set; }
        
        [XmlElement("address-family")]
        public string AddressFamily { get; set; }
        
        [XmlElement("administrative-status")]
        public string AdministrativeStatus { get; set; }
        
        [XmlElement("comment")]
        public string Comment { get; set; }
        
        [XmlElement("current-node")]
        public string CurrentNode { get; set; }
        
        [XmlElement("current-port")]
        public string CurrentPort { get; set; }
        
        /// <summary>
        /// Each protocol becomes a data-protocol child inside a data-protocols wrapper. A null
        /// array drops the wrapper, while an empty array writes an empty wrapper.
        /// </summary>
        [XmlArray("data-protocols")]
        [XmlArrayItem("data-protocol")] 
        public string[] DataProtocols { get; set; }
        
        [XmlElement("dns-domain-name")]
        public string DnsDomainName { get; set; }
        
        [XmlElement("failover-group")]
        public string FailoverGroup { get; set; }
        
        [XmlElement("failover-policy")]
        public string FailoverPolicy { get; set; }
        
        [XmlElement("firewall-policy")]
        public string FirewallPolicy { get; set; }
        
        /// <summary>
        /// When reading, XmlSerializer calls this setter only for a present element, so the flag
        /// also records whether the reply contained force-subnet-association.
        /// </summary>
        [XmlElement("force-subnet-association")]
        public bool? ForceSubnetAssociation
        {
            get { return ForceSubnetAssociationField; }
            set
            {
                ForceSubnetAssociationField = value;
                // Any assignment, null included, raises the flag, and nothing resets it, so build
                // a fresh instance to leave this element out again.
                ForceSubnetAssociationSpecified = true;
            }
        }
        
        [XmlElement("home-node")]
        public string HomeNode { get; set; }
        
        [XmlElement("home-port")]
        public string HomePort { get; set; }
        
        [XmlElement("interface-name")]
        public string InterfaceName { get; set; }
        
        [XmlElement("is-auto-revert")]
        public bool? IsAutoRevert
        {
            get { return IsAutoRevertField; }
            set
            {
                IsAutoRevertField = value;
                IsAutoRevertSpecified = true;
            }
        }
        
        [XmlElement("is-dns-update-enabled")]
        public bool? IsDnsUpdateEnabled
        {
            get { return IsDnsUpdateEnabledField; }
            set
            {
                IsDnsUpdateEnabledField = value;
                IsDnsUpdateEnabledSpecified = true;
            }
        }
        
        [XmlElement("is-home")]
        public bool? IsHome
        {
            get { return IsHomeField; }
            set
            {
                IsHomeField = value;
                IsHomeSpecified = true;
            }
        }
        
        [XmlElement("is-ipv4-link-local")]
        public bool? IsIpv4LinkLocal
        {
            get { return IsIpv4LinkLocalField; }
            set
            {
                IsIpv4LinkLocalField = value;
                IsIpv4LinkLocalSpecified = true;
            }
        }
        
        [XmlElement("lif-uuid")]
        public string LifUuid { get; set; }
        
        [XmlElement("listen-for-dns-query")]
        public bool? ListenForDnsQuery
        {
            get { return ListenForDnsQueryField; }
            set
            {
                ListenForDnsQueryField = value;
                ListenForDnsQuerySpecified = true;
            }
        }
        
        [XmlElement("netmask")]
        public string Netmask { get; set; }
        
        /// <summary>
        /// long?, so a reply without netmask-length leaves this null and its flag false.
        /// </summary>
        [XmlElement("netmask-length")]
        public long? NetmaskLength
        {
            get { return NetmaskLengthField; }
            set
            {
                NetmaskLengthField = value;
                NetmaskLengthSpecified = true;
            }
        }
        
        [XmlElement("operational-status")]
        public string OperationalStatus { get; set; }
        
        [XmlElement("role")]
        public string Role { get; set; }
        
        [XmlElement("routing-group-name")]
        public string RoutingGroupName { get; set; }
        
        [XmlElement("subnet-name")]
        public string SubnetName { get; set; }
        
        /// <summary>
        /// A string element separate from FailoverGroup; this class does not link the two.
        /// </summary>
        [XmlElement("use-failover-group")]
        public string UseFailoverGroup { get; set; }
        
        [XmlElement("vserver")]
        public string Vserver { get; set; }
        
        /// <summary>
        /// String as received; no WWPN parsing or validation is done here.
        /// </summary>
        [XmlElement("wwpn")]
        public string Wwpn { get; set; }
        
    }
}
