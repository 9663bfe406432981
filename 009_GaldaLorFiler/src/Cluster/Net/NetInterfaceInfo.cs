/*
 * Models one network interface record as an XML-serializable object, mapping the
 * net-interface-info root and its hyphenated child elements onto properties backed by private
 * fields. Strings and the data-protocols array are written only when they are non-null. Each
 * nullable bool, and the nullable netmask length, is paired with a public XmlIgnore flag whose
 * name ends in Specified. XmlSerializer checks that flag before writing the element, and the
 * property setter raises it. Every property passes its value through unchecked, so no field is
 * validated, normalized or derived from another.
 */
namespace GaldaLor.Filer.Cluster.Net
{
    using global::System.Xml.Serialization;

    [XmlRoot("net-interface-info")]

    public partial class NetInterfaceInfo : NaSerializable
    {
        /// <summary>
        /// Address and AddressFamily are stored independently, and nothing here parses the address
        /// or checks that it matches its family.
        /// </summary>
        private string AddressField;
        private string AddressFamilyField;
        /// <summary>
        /// Administrative and operational status are free strings with no enum mapping, so an
        /// unexpected status word deserializes without error.
        /// </summary>
        private string AdministrativeStatusField;
        private string CommentField;
        /// <summary>
        /// The current and home node and port are four separate strings, and IsHome is not computed
        /// by comparing them, so IsHome reflects only what was set or read.
        /// </summary>
        private string CurrentNodeField;
        private string CurrentPortField;
        /// <summary>
        /// Serialized as a data-protocols wrapper with one data-protocol item per entry. A null
        /// array leaves out the wrapper, and an empty array writes the wrapper with no items.
        /// </summary>
        private string[] DataProtocolsField;
        private string DnsDomainNameField;
        /// <summary>
        /// FailoverGroup and UseFailoverGroup are distinct elements with no shared state, so
        /// setting one leaves the other untouched.
        /// </summary>
        private string FailoverGroupField;
        private string FailoverPolicyField;
        /// <summary>
        /// FirewallPolicy holds only a policy name as a string and is not linked to any
        /// NetFirewallPolicyInfo object.
        /// </summary>
        private string FirewallPolicyField;
        private bool? ForceSubnetAssociationField;
        /// <summary>
        /// The same flag pattern repeats below. XmlSerializer writes force-subnet-association only
        /// while this flag is true, and the XmlIgnore attribute keeps the flag itself out of the
        /// XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSubnetAssociationSpecified;
        private string HomeNodeField;
        private string HomePortField;
        private string InterfaceNameField;
        private bool? IsAutoRevertField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutoRevertSpecified;
        private bool? IsDnsUpdateEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDnsUpdateEnabledSpecified;
        private bool? IsHomeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHomeSpecified;
        private bool? IsIpv4LinkLocalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsIpv4LinkLocalSpecified;
        /// <summary>
        /// LifUuid is held as a plain string rather than a Guid, so any text round-trips unchanged.
        /// </summary>
        private string LifUuidField;
        private bool? ListenForDnsQueryField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ListenForDnsQuerySpecified;
        private string NetmaskField;
        private long? NetmaskLengthField;
        /// <summary>
        /// Unlike the string fields, netmask-length is left out while this flag is false, whatever
        /// value is stored.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NetmaskLengthSpecified;
        private string OperationalStatusField;
        private string RoleField;
        /// <summary>
        /// RoutingGroupName and SubnetName are name strings only, and the class does not enforce
        /// ForceSubnetAssociation against SubnetName.
        /// </summary>
        private string RoutingGroupNameField;
        private string SubnetNameField;
        private string UseFailoverGroupField;
        private string VserverField;
        /// <summary>
        /// Wwpn is another unvalidated string, and the class keeps no rule tying it to Role or
        /// DataProtocols.
        /// </summary>
        private string WwpnField;
        /// <summary>
        /// string Element address
        /// </summary>
        [XmlElement("address")]
        public string Address
        {
            get { return AddressField; }
            set { AddressField=value;}
        }
        
        /// <summary>
        /// string Element addressFamily
        /// </summary>
        [XmlElement("address-family")]
        public string AddressFamily
        {
            get { return AddressFamilyField; }
            set { AddressFamilyField=value;}
        }
        
        /// <summary>
        /// string Element administrativeStatus
        /// </summary>
        [XmlElement("administrative-status")]
        public string AdministrativeStatus
        {
            get { return AdministrativeStatusField; }
            set { AdministrativeStatusField=value;}
        }
        
        /// <summary>
        /// string Element comment
        /// </summary>
        [XmlElement("comment")]
        public string Comment
        {
            get { return CommentField; }
            set { CommentField=value;}
        }
        
        /// <summary>
        /// string Element currentNode
        /// </summary>
        [XmlElement("current-node")]
        public string CurrentNode
        {
            get { return CurrentNodeField; }
            set { CurrentNodeField=value;}
        }
        
        /// <summary>
        /// string Element currentPort
        /// </summary>
        [XmlElement("current-port")]
        public string CurrentPort
        {
            get { return CurrentPortField; }
            set { CurrentPortField=value;}
        }
        
        /// <summary>
        /// string Element dataProtocols
        /// </summary>
        [XmlArray("data-protocols")]
        [XmlArrayItem("data-protocol")]
        public string[] DataProtocols
        {
            // The getter returns the stored array itself, so changing its items changes what this
            // instance serializes.
            get { return DataProtocolsField; }
            set { DataProtocolsField=value;}
        }
        
        /// <summary>
        /// string Element dnsDomainName
        /// </summary>
        [XmlElement("dns-domain-name")]
        public string DnsDomainName
        {
            get { return DnsDomainNameField; }
            set { DnsDomainNameField=value;}
        }
        
        /// <summary>
        /// string Element failoverGroup
        /// </summary>
        [XmlElement("failover-group")]
        public string FailoverGroup
        {
            get { return FailoverGroupField; }
            set { FailoverGroupField=value;}
        }
        
        /// <summary>
        /// string Element failoverPolicy
        /// </summary>
        [XmlElement("failover-policy")]
        public string FailoverPolicy
        {
            get { return FailoverPolicyField; }
            set { FailoverPolicyField=value;}
        }
        
        /// <summary>
        /// string Element firewallPolicy
        /// </summary>
        [XmlElement("firewall-policy")]
        public string FirewallPolicy
        {
            get { return FirewallPolicyField; }
            set { FirewallPolicyField=value;}
        }
        
        /// <summary>
        /// bool Element forceSubnetAssociation
        /// </summary>
        [XmlElement("force-subnet-association")]
        public bool? ForceSubnetAssociation
        {
            get { return ForceSubnetAssociationField; }
            set 
            {
                // The value is stored first and the flag is raised after it. Both happen on every
                // assignment, null included, so a caller who wants the element left out must reset
                // ForceSubnetAssociationSpecified after setting it.
                ForceSubnetAssociationField=value; 
                ForceSubnetAssociationSpecified=true;
            }
        }
        
        /// <summary>
        /// string Element homeNode
        /// </summary>
        [XmlElement("home-node")]
        public string HomeNode
        {
            get { return HomeNodeField; }
            set { HomeNodeField=value;}
        }
        
        /// <summary>
        /// string Element homePort
        /// </summary>
        [XmlElement("home-port")]
        public string HomePort
        {
            get { return HomePortField; }
            set { HomePortField=value;}
        }
        
        /// <summary>
        /// string Element interfaceName
        /// </summary>
        [XmlElement("interface-name")]
        public string InterfaceName
        {
            get { return InterfaceNameField; }
            set { InterfaceNameField=value;}
        }
        
        /// <summary>
        /// bool Element isAutoRevert
        /// </summary>
        [XmlElement("is-auto-revert")]
        public bool? IsAutoRevert
        {
            get { return IsAutoRevertField; }
            set 
            {
                IsAutoRevertField=value; 
                // For example, assigning IsAutoRevert = false still raises IsAutoRevertSpecified,
                // so the output contains is-auto-revert with false instead of dropping the
                // element.
                IsAutoRevertSpecified=true;
            }
        }
        
        /// <summary>
        /// bool Element isDnsUpdateEnabled
        /// </summary>
        [XmlElement("is-dns-update-enabled")]
        public bool? IsDnsUpdateEnabled
        {
            get { return IsDnsUpdateEnabledField; }
            set 
            {
                IsDnsUpdateEnabledField=value; 
                // Nothing in the class resets this flag, so it stays true across later assignments
                // until a caller clears it.
                IsDnsUpdateEnabledSpecified=true;
            }
        }
        
        /// <summary>
        /// bool Element isHome
        /// </summary>
        [XmlElement("is-home")]
        public bool? IsHome
        {
            get { return IsHomeField; }
            set 
            {
                IsHomeField=value; 
                // When XmlSerializer reads is-home it assigns through this setter, so a
                // deserialized instance has IsHomeSpecified true only if the element was present.
                IsHomeSpecified=true;
            }
        }
        
        /// <summary>
        /// bool Element isIpv4LinkLocal
        /// </summary>
        [XmlElement("is-ipv4-link-local")]
        public bool? IsIpv4LinkLocal
        {
            get { return IsIpv4LinkLocalField; }
            set 
            {
                IsIpv4LinkLocalField=value; 
                // This uses the same store-then-flag order as the other nullable properties, and
                // nothing relates link-local status to Address or AddressFamily.
                IsIpv4LinkLocalSpecified=true;
            }
        }
        
        /// <summary>
        /// string Element lifUuid
        /// </summary>
        [XmlElement("lif-uuid")]
        public string LifUuid
        {
            get { return LifUuidField; }
            set { LifUuidField=value;}
        }
        
        /// <summary>
        /// bool Element listenForDnsQuery
        /// </summary>
        [XmlElement("listen-for-dns-query")]
        public bool? ListenForDnsQuery
        {
            get { return ListenForDnsQueryField; }
            set 
            {
                ListenForDnsQueryField=value; 
                // Setting ListenForDnsQuery to null still marks it as specified.
                ListenForDnsQuerySpecified=true;
            }
        }
        
        /// <summary>
        /// string Element netmask
        /// </summary>
        [XmlElement("netmask")]
        public string Netmask
        {
            get { return NetmaskField; }
            set { NetmaskField=value;}
        }
        
        /// <summary>
        /// long Element netmaskLength
        /// </summary>
        [XmlElement("netmask-length")]
        public long? NetmaskLength
        {
            get { return NetmaskLengthField; }
            set 
            {
                NetmaskLengthField=value; 
                // For example, NetmaskLength = 24 stores 24 and raises NetmaskLengthSpecified. No
                // range check is made, so a value such as -1 or 200 is stored and written as
                // given.
                NetmaskLengthSpecified=true;
            }
        }
        
        /// <summary>
        /// string Element operationalStatus
        /// </summary>
        [XmlElement("operational-status")]
        public string OperationalStatus
        {
            get { return OperationalStatusField; }
            set { OperationalStatusField=value;}
        }
        
        /// <summary>
        /// string Element role
        /// </summary>
        [XmlElement("role")]
        public string Role
        {
            get { return RoleField; }
            set { RoleField=value;}
        }
        
        /// <summary>
        /// string Element routingGroupName
        /// </summary>
        [XmlElement("routing-group-name")]
        public string RoutingGroupName
        {
            get { return RoutingGroupNameField; }
            set { RoutingGroupNameField=value;}
        }
        
        /// <summary>
        /// string Element subnetName
        /// </summary>
        [XmlElement("subnet-name")]
        public string SubnetName
        {
            get { return SubnetNameField; }
            set { SubnetNameField=value;}
        }
        
        /// <summary>
        /// string Element useFailoverGroup
        /// </summary>
        [XmlElement("use-failover-group")]
        public string UseFailoverGroup
        {
            get { return UseFailoverGroupField; }
            set { UseFailoverGroupField=value;}
        }
        
        /// <summary>
        /// string Element vserver
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField=value;}
        }
        
        /// <summary>
        /// string Element wwpn
        /// </summary>
        [XmlElement("wwpn")]
        public string Wwpn
        {
            get { return WwpnField; }
            set { WwpnField=value;}
        }
    }
}
