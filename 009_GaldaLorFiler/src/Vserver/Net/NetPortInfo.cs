/*
 * Maps one network port's settings and state to and from a net-port-info element. The same type is
 * a record in NetPortGetIterResult.AttributesList and the Query or DesiredAttributes template in
 * NetPortGetIter. Text values such as duplex, speed, MAC address and link status are raw strings
 * with no parsing or validation. Each nullable number or bool is paired with a public XmlIgnore
 * bool ending in Specified, which XmlSerializer reads to decide whether to write that element. The
 * property setters raise those flags, and XmlSerializer also raises them when it reads the
 * element.
 */
namespace GaldaLor.Filer.Vserver.Net {
    using global::System.Xml.Serialization;
    
    [global::System.Xml.Serialization.XmlRootAttribute("net-port-info")]
    public partial class NetPortInfo : NaSerializable {
        /// <summary>
        /// XmlSerializer pairs this flag with AutorevertDelay purely by name. Renaming either
        /// member without the other breaks the pairing, and the flag then no longer controls the
        /// element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutorevertDelaySpecified;
        /// <summary>
        /// Paired with IsAdministrativeAutoNegotiate. It is false on a new instance, so that
        /// element stays out of the XML until the property is assigned or read from a reply.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdministrativeAutoNegotiateSpecified;
        /// <summary>
        /// Controls is-administrative-up independently of the other flags. Setting one bool
        /// property never raises another property's flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdministrativeUpSpecified;
        /// <summary>
        /// Covers the operational auto-negotiate value, kept apart from the administrative one.
        /// Each of the two is written only when its own flag is true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOperationalAutoNegotiateSpecified;
        /// <summary>
        /// Raised only by the Mtu setter. Assigning MtuAdmin leaves this flag untouched, so mtu and
        /// mtu-admin are written independently.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MtuSpecified;
        /// <summary>
        /// Raised only by the MtuAdmin setter, with no link to MtuSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MtuAdminSpecified;
        /// <summary>
        /// Gates vlan-id. The vlan-node and vlan-port strings have no flags and follow the null
        /// rule instead.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VlanIdSpecified;
        
        /// <summary>
        /// None of the string fields has a Specified flag. XmlSerializer leaves out an element
        /// whose string is null, and writes an empty element such as &lt;node /&gt; for an empty
        /// string.
        /// </summary>
        private string administrativeDuplexField;
        
        private string administrativeFlowcontrolField;
        
        private string administrativeSpeedField;
        
        private long? autorevertDelayField;
        
        private string broadcastDomainField;
        
        private string ifgrpDistributionFunctionField;
        
        private string ifgrpModeField;
        
        private string ifgrpNodeField;
        
        private string ifgrpPortField;
        
        private string ipspaceField;
        
        private bool? isAdministrativeAutoNegotiateField;
        
        private bool? isAdministrativeUpField;
        
        private bool? isOperationalAutoNegotiateField;
        
        private string linkStatusField;
        
        private string macAddressField;
        
        private long? mtuField;
        
        private long? mtuAdminField;
        
        private string nodeField;
        
        private string operationalDuplexField;
        
        private string operationalFlowcontrolField;
        
        private string operationalSpeedField;
        
        private string portField;
        
        private string portTypeField;
        
        private string remoteDeviceIdField;
        
        private string roleField;
        
        private long? vlanIdField;
        
        private string vlanNodeField;
        
        private string vlanPortField;
        
        /// <summary>
        /// Stored verbatim. The administrative and operational duplex, flowcontrol and speed values
        /// are six separate strings, and nothing here keeps any pair consistent.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("administrative-duplex")]
        public string AdministrativeDuplex {
            get {
                return this.administrativeDuplexField;
            }
            set {
                this.administrativeDuplexField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("administrative-flowcontrol")]
        public string AdministrativeFlowcontrol {
            get {
                return this.administrativeFlowcontrolField;
            }
            set {
                this.administrativeFlowcontrolField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("administrative-speed")]
        public string AdministrativeSpeed {
            get {
                return this.administrativeSpeedField;
            }
            set {
                this.administrativeSpeedField = value;
            }
        }
        
        /// <summary>
        /// Setting AutorevertDelay = 30 stores 30 and raises AutorevertDelaySpecified, giving
        /// &lt;autorevert-delay&gt;30&lt;/autorevert-delay&gt;. Assigning null also raises the
        /// flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("autorevert-delay")]
        public long? AutorevertDelay {
            get {
                return this.autorevertDelayField;
            }
            set {
                this.autorevertDelayField = value;
                AutorevertDelaySpecified = true;
            }
        }
        
        /// <summary>
        /// BroadcastDomain and Ipspace are independent strings; setting one does not fill or check
        /// the other.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("broadcast-domain")]
        public string BroadcastDomain {
            get {
                return this.broadcastDomainField;
            }
            set {
                this.broadcastDomainField = value;
            }
        }
        
        /// <summary>
        /// The four ifgrp strings are separate elements with no checks between them. Any that are
        /// null are simply omitted from the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ifgrp-distribution-function")]
        public string IfgrpDistributionFunction {
            get {
                return this.ifgrpDistributionFunctionField;
            }
            set {
                this.ifgrpDistributionFunctionField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("ifgrp-mode")]
        public string IfgrpMode {
            get {
                return this.ifgrpModeField;
            }
            set {
                this.ifgrpModeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("ifgrp-node")]
        public string IfgrpNode {
            get {
                return this.ifgrpNodeField;
            }
            set {
                this.ifgrpNodeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("ifgrp-port")]
        public string IfgrpPort {
            get {
                return this.ifgrpPortField;
            }
            set {
                this.ifgrpPortField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("ipspace")]
        public string Ipspace {
            get {
                return this.ipspaceField;
            }
            set {
                this.ipspaceField = value;
            }
        }
        
        /// <summary>
        /// Because this bool? has its own flag, setting it to false still writes
        /// &lt;is-administrative-auto-negotiate&gt;false&lt;/is-administrative-auto-negotiate&gt;.
        /// A property that is never assigned is left out entirely.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-administrative-auto-negotiate")]
        public bool? IsAdministrativeAutoNegotiate {
            get {
                return this.isAdministrativeAutoNegotiateField;
            }
            set {
                this.isAdministrativeAutoNegotiateField = value;
                IsAdministrativeAutoNegotiateSpecified = true;
            }
        }
        
        /// <summary>
        /// Follows the same rule: false is written once it is assigned, and the element is left out
        /// only while IsAdministrativeUpSpecified is false.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-administrative-up")]
        public bool? IsAdministrativeUp {
            get {
                return this.isAdministrativeUpField;
            }
            set {
                this.isAdministrativeUpField = value;
                IsAdministrativeUpSpecified = true;
            }
        }
        
        /// <summary>
        /// On read, XmlSerializer fills both this value and its flag whenever the element is
        /// present.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-operational-auto-negotiate")]
        public bool? IsOperationalAutoNegotiate {
            get {
                return this.isOperationalAutoNegotiateField;
            }
            set {
                this.isOperationalAutoNegotiateField = value;
                IsOperationalAutoNegotiateSpecified = true;
            }
        }
        
        /// <summary>
        /// LinkStatus is the raw text read from XML; nothing here maps it to an enum or a bool.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("link-status")]
        public string LinkStatus {
            get {
                return this.linkStatusField;
            }
            set {
                this.linkStatusField = value;
            }
        }
        
        /// <summary>
        /// Kept exactly as received. Separators and letter case are not normalised here, so any
        /// comparison against this value is a plain string comparison.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("mac-address")]
        public string MacAddress {
            get {
                return this.macAddressField;
            }
            set {
                this.macAddressField = value;
            }
        }
        
        /// <summary>
        /// Setting Mtu = 9000 raises MtuSpecified and writes &lt;mtu&gt;9000&lt;/mtu&gt;. MtuAdmin
        /// is a separate element with its own flag and is not affected.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("mtu")]
        public long? Mtu {
            get {
                return this.mtuField;
            }
            set {
                this.mtuField = value;
                MtuSpecified = true;
            }
        }
        
        /// <summary>
        /// Setting MtuAdmin raises MtuAdminSpecified only, so a port can carry mtu-admin without
        /// mtu, or the other way round.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("mtu-admin")]
        public long? MtuAdmin {
            get {
                return this.mtuAdminField;
            }
            set {
                this.mtuAdminField = value;
                MtuAdminSpecified = true;
            }
        }
        
        /// <summary>
        /// Node and Port are plain strings. Used as a Query template, each is sent only when
        /// non-null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.nodeField;
            }
            set {
                this.nodeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("operational-duplex")]
        public string OperationalDuplex {
            get {
                return this.operationalDuplexField;
            }
            set {
                this.operationalDuplexField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("operational-flowcontrol")]
        public string OperationalFlowcontrol {
            get {
                return this.operationalFlowcontrolField;
            }
            set {
                this.operationalFlowcontrolField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("operational-speed")]
        public string OperationalSpeed {
            get {
                return this.operationalSpeedField;
            }
            set {
                this.operationalSpeedField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("port")]
        public string Port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        /// <summary>
        /// PortType and Role are free text with no allowed-value check in this class.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("port-type")]
        public string PortType {
            get {
                return this.portTypeField;
            }
            set {
                this.portTypeField = value;
            }
        }
        
        /// <summary>
        /// Stored as text only; nothing here parses or checks it.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("remote-device-id")]
        public string RemoteDeviceId {
            get {
                return this.remoteDeviceIdField;
            }
            set {
                this.remoteDeviceIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("role")]
        public string Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
        
        /// <summary>
        /// A long? with its own flag. VlanNode and VlanPort, which follow, are strings with no
        /// flags and use the null-omission rule.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vlan-id")]
        public long? VlanId {
            get {
                return this.vlanIdField;
            }
            set {
                this.vlanIdField = value;
                VlanIdSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vlan-node")]
        public string VlanNode {
            get {
                return this.vlanNodeField;
            }
            set {
                this.vlanNodeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vlan-port")]
        public string VlanPort {
            get {
                return this.vlanPortField;
            }
            set {
                this.vlanPortField = value;
            }
        }
    }
}
