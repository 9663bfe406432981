/*
 * Maps one net-port-info XML element to and from an object through XmlSerializer attributes. It
 * describes a network port: its configured and observed duplex, flow control and speed; MTU; link
 * state; MAC address; node; and the names tying it to an interface group, a VLAN, a broadcast
 * domain and an ipspace. Every property only stores or returns its backing field. Each of the
 * seven value-typed members has a paired XmlIgnore'd Specified flag that its setter raises, so the
 * serializer writes that element only once it has been assigned or read.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// The output for net-port-info.
    /// </summary>
    [XmlRoot("net-port-info")]
    public partial class NetPortInfo : NaSerializable
    {
        /// <summary>
        /// Duplex, flow control and speed are carried as plain strings on both the administrative
        /// and operational sides. No parsing or comparison between the two happens in this class.
        /// </summary>
        private string AdministrativeDuplexField;
        private string AdministrativeFlowcontrolField;
        private string AdministrativeSpeedField;
        /// <summary>
        /// The setter stores any long, so the 0..60 range given in the property's doc is not
        /// checked here.
        /// </summary>
        private long? AutorevertDelayField;
        /// <summary>
        /// XmlSerializer reads AutorevertDelaySpecified to decide whether to emit autorevert-delay,
        /// and sets it to true when that element is present on input.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutorevertDelaySpecified;
        private string BroadcastDomainField;
        /// <summary>
        /// The four ifgrp- members are independent strings. Nothing here links them to PortType or
        /// Role.
        /// </summary>
        private string IfgrpDistributionFunctionField;
        private string IfgrpModeField;
        private string IfgrpNodeField;
        private string IfgrpPortField;
        private string IpspaceField;
        /// <summary>
        /// Each of these three bool? flags has its own Specified partner, so assigning one does not
        /// mark the others for output.
        /// </summary>
        private bool? IsAdministrativeAutoNegotiateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdministrativeAutoNegotiateSpecified;
        private bool? IsAdministrativeUpField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdministrativeUpSpecified;
        private bool? IsOperationalAutoNegotiateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOperationalAutoNegotiateSpecified;
        private string LinkStatusField;
        private string MacAddressField;
        /// <summary>
        /// Mtu and MtuAdmin map to separate elements with separate flags. Setting one leaves the
        /// other, and its flag, unchanged.
        /// </summary>
        private long? MtuField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MtuSpecified;
        private long? MtuAdminField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MtuAdminSpecified;
        private string NodeField;
        private string OperationalDuplexField;
        private string OperationalFlowcontrolField;
        private string OperationalSpeedField;
        private string PortField;
        private string PortTypeField;
        private string RemoteDeviceIdField;
        private string RoleField;
        /// <summary>
        /// Like AutorevertDelay, the 1..4094 range from the doc is not enforced. A value of 0 or
        /// 5000 is stored as given.
        /// </summary>
        private long? VlanIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VlanIdSpecified;
        private string VlanNodeField;
        private string VlanPortField;
        /// <summary>
        /// Duplex, or full duplex, or half duplex etc.
        /// </summary>
        [XmlElement("administrative-duplex")]
        public string AdministrativeDuplex
        {
            get { return this.AdministrativeDuplexField; }
            set { this.AdministrativeDuplexField = value; }
        }

        /// <summary>
        /// Flowcontrol mode.
        /// </summary>
        [XmlElement("administrative-flowcontrol")]
        public string AdministrativeFlowcontrol
        {
            get { return this.AdministrativeFlowcontrolField; }
            set { this.AdministrativeFlowcontrolField = value; }
        }

        /// <summary>
        /// Speed in Mbps.
        /// </summary>
        [XmlElement("administrative-speed")]
        public string AdministrativeSpeed
        {
            // Although the doc speaks of Mbps, the value stays text. For example, "1000" is kept
            // as the string "1000", not as a number.
            get { return this.AdministrativeSpeedField; }
            set { this.AdministrativeSpeedField = value; }
        }

        /// <summary>
        /// Delay, in seconds, before an autorevert will occur.
        /// Valid range is 0..60 or unset.
        /// </summary>
        [XmlElement("autorevert-delay")]
        public long? AutorevertDelay
        {
            get { return this.AutorevertDelayField; }
            set
            {
                this.AutorevertDelayField = value;
                // The flag is raised even when the value assigned is null. To leave the element
                // out afterwards, set AutorevertDelaySpecified back to false by hand.
                this.AutorevertDelaySpecified = true;
            }
        }

        /// <summary>
        /// Layer-2 broadcast domain that the given port resides in.
        /// </summary>
        [XmlElement("broadcast-domain")]
        public string BroadcastDomain
        {
            get { return this.BroadcastDomainField; }
            set { this.BroadcastDomainField = value; }
        }

        /// <summary>
        /// Ifgrp elements map one-to-one onto strings. An absent element leaves the property null.
        /// </summary>
        [XmlElement("ifgrp-distribution-function")]
        public string IfgrpDistributionFunction
        {
            get { return this.IfgrpDistributionFunctionField; }
            set { this.IfgrpDistributionFunctionField = value; }
        }

        [XmlElement("ifgrp-mode")]
        public string IfgrpMode
        {
            get { return this.IfgrpModeField; }
            set { this.IfgrpModeField = value; }
        }

        [XmlElement("ifgrp-node")]
        public string IfgrpNode
        {
            get { return this.IfgrpNodeField; }
            set { this.IfgrpNodeField = value; }
        }

        [XmlElement("ifgrp-port")]
        public string IfgrpPort
        {
            get { return this.IfgrpPortField; }
            set { this.IfgrpPortField = value; }
        }

        /// <summary>
        /// Name of the ipspace this port belongs to
        /// </summary>
        [XmlElement("ipspace")]
        public string Ipspace
        {
            get { return this.IpspaceField; }
            set { this.IpspaceField = value; }
        }

        /// <summary>
        /// Automatic negotiation of speed enabled or disabled.
        /// </summary>
        [XmlElement("is-administrative-auto-negotiate")]
        public bool? IsAdministrativeAutoNegotiate
        {
            get { return this.IsAdministrativeAutoNegotiateField; }
            set
            {
                this.IsAdministrativeAutoNegotiateField = value;
                // The value is stored before the flag is raised, so reading the property right
                // after assignment returns what was just set.
                this.IsAdministrativeAutoNegotiateSpecified = true;
            }
        }

        /// <summary>
        /// UP (true) vs. DOWN (false) administrative setting.
        /// </summary>
        [XmlElement("is-administrative-up")]
        public bool? IsAdministrativeUp
        {
            get { return this.IsAdministrativeUpField; }
            set
            {
                this.IsAdministrativeUpField = value;
                this.IsAdministrativeUpSpecified = true;
            }
        }

        [XmlElement("is-operational-auto-negotiate")]
        public bool? IsOperationalAutoNegotiate
        {
            get { return this.IsOperationalAutoNegotiateField; }
            set
            {
                this.IsOperationalAutoNegotiateField = value;
                this.IsOperationalAutoNegotiateSpecified = true;
            }
        }

        /// <summary>
        /// Link status is kept as raw text, and no set of allowed values is checked.
        /// </summary>
        [XmlElement("link-status")]
        public string LinkStatus
        {
            get { return this.LinkStatusField; }
            set { this.LinkStatusField = value; }
        }

        /// <summary>
        /// The MAC address is stored as received, with no format check or normalization.
        /// </summary>
        [XmlElement("mac-address")]
        public string MacAddress
        {
            get { return this.MacAddressField; }
            set { this.MacAddressField = value; }
        }

        [XmlElement("mtu")]
        public long? Mtu
        {
            get { return this.MtuField; }
            set
            {
                // Assigning Mtu marks only mtu for output. mtu-admin stays as it was.
                this.MtuField = value;
                this.MtuSpecified = true;
            }
        }

        [XmlElement("mtu-admin")]
        public long? MtuAdmin
        {
            get { return this.MtuAdminField; }
            set
            {
                this.MtuAdminField = value;
                // Raising MtuAdminSpecified here does not touch MtuSpecified.
                this.MtuAdminSpecified = true;
            }
        }

        [XmlElement("node")]
        public string Node
        {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }

        /// <summary>
        /// Duplex, or full duplex, or half duplex etc. as sampled last.
        /// </summary>
        [XmlElement("operational-duplex")]
        public string OperationalDuplex
        {
            get { return this.OperationalDuplexField; }
            set { this.OperationalDuplexField = value; }
        }

        /// <summary>
        /// Flowcontrol mode as sampled last.
        /// </summary>
        [XmlElement("operational-flowcontrol")]
        public string OperationalFlowcontrol
        {
            get { return this.OperationalFlowcontrolField; }
            set { this.OperationalFlowcontrolField = value; }
        }

        /// <summary>
        /// Speed in Mbps.
        /// </summary>
        [XmlElement("operational-speed")]
        public string OperationalSpeed
        {
            // As with AdministrativeSpeed, this is a string, so any numeric comparison needs
            // parsing by the caller.
            get { return this.OperationalSpeedField; }
            set { this.OperationalSpeedField = value; }
        }

        [XmlElement("port")]
        public string Port
        {
            get { return this.PortField; }
            set { this.PortField = value; }
        }

        /// <summary>
        /// Port type is free text here. Nothing restricts it to ifgrp or VLAN values, even when the
        /// Ifgrp or Vlan members are filled.
        /// </summary>
        [XmlElement("port-type")]
        public string PortType
        {
            get { return this.PortTypeField; }
            set { this.PortTypeField = value; }
        }

        /// <summary>
        /// Port ID of remote device on other end of connection.
        /// </summary>
        [XmlElement("remote-device-id")]
        public string RemoteDeviceId
        {
            // Null when the element is absent, since this string has no Specified flag.
            get { return this.RemoteDeviceIdField; }
            set { this.RemoteDeviceIdField = value; }
        }

        [XmlElement("role")]
        public string Role
        {
            get { return this.RoleField; }
            set { this.RoleField = value; }
        }

        /// <summary>
        /// Value of VLAN-ID (if any) used for the port. Valid
        /// range is 1..4094 or unset.
        /// </summary>
        [XmlElement("vlan-id")]
        public long? VlanId
        {
            get { return this.VlanIdField; }
            set
            {
                this.VlanIdField = value;
                // The flag is raised for any value, including null or numbers outside 1..4094.
                this.VlanIdSpecified = true;
            }
        }

        [XmlElement("vlan-node")]
        public string VlanNode
        {
            get { return this.VlanNodeField; }
            set { this.VlanNodeField = value; }
        }

        /// <summary>
        /// VlanNode and VlanPort are independent strings. Setting them does not set VlanId or its
        /// flag.
        /// </summary>
        [XmlElement("vlan-port")]
        public string VlanPort
        {
            get { return this.VlanPortField; }
            set { this.VlanPortField = value; }
        }
    }
}
