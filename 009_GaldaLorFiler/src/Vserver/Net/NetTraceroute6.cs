using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    /// <summary>
    /// <b>net-traceroute6</b> is an API to determine the route that a packet takes to reach the destination.
    /// </summary>
    [XmlRoot("net-traceroute6")]
    public partial class NetTraceroute6 : NaApi<NetTraceroute6Result>
    {
        private bool? DebugModeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DebugModeSpecified;
        private string DestinationAddressField;
        private long? FirstHopField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FirstHopSpecified;
        private string GatewayField;
        private int? HopLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HopLimitSpecified;
        private string InterfaceField;
        private string InterfaceOwnerField;
        private string NodeField;
        private long? NqueriesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NqueriesSpecified;
        private bool? NumericField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumericSpecified;
        private long? PacketSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PacketSizeSpecified;
        private long? PortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortSpecified;
        private bool? UseIcmp6Field;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseIcmp6Specified;
        private bool? UseUdpField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseUdpSpecified;
        private bool? VerboseField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
        private int? WaitTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WaitTimeSpecified;
        /// <summary>
        /// Print debug information.
        /// </summary>
        [XmlElement("debug-mode")]
        public bool? DebugMode
        {
            get { return DebugModeField; }
            set
            {
                DebugModeField = value;
                // Any assignment, null included, marks the element as specified; nothing in this
                // class clears the flag afterwards.
                DebugModeSpecified = true;
            }
        }

        /// <summary>
        /// Name of the host or IP address to trace the route to.
        /// </summary>
        [XmlElement("destination-address")]
        public string DestinationAddress
        {
            get { return DestinationAddressField; }
            set { DestinationAddressField = value; }
        }

        /// <summary>
        /// Set time-to-live value for the first probe. Default value is 1. 
        /// Optional parameter.
        /// </summary>
        [XmlElement("first-hop")]
        public long? FirstHop
        {
            get { return FirstHopField; }
            set
            {
                FirstHopField = value;
                // Time-to-live of the first probe; with the default of 1 the trace starts at the
                // nearest hop. Nothing here compares it against HopLimit.
                FirstHopSpecified = true;
            }
        }

        /// <summary>
        /// Name of the host or IP address of a gateway to route through. You can specify
        /// upto eight gateways. Separate the host names or IP addresses by
        /// the whitespaces. Optional parameter.
        /// </summary>
        [XmlElement("gateway")]
        public string Gateway
        {
            // Several gateways share this one string, separated by whitespace rather than passed
            // as a list, up to eight per the description.
            get { return GatewayField; }
            set { GatewayField = value; }
        }

        /// <summary>
        /// Maximum number of hops to trace the route to the destination address. The range
        /// of values is 1 to 255. When the action is not specified, this parameter
        /// uses a default. Optional parameter.
        /// </summary>
        [XmlElement("hop-limit")]
        public int? HopLimit
        {
            get { return HopLimitField; }
            set
            {
                // The 1 to 255 range is not checked by the setter, so an out-of-range value
                // reaches the server as given.
                HopLimitField = value;
                HopLimitSpecified = true;
            }
        }

        /// <summary>
        /// Interface name of the source IPv6 address. Optional parameter.
        /// </summary>
        [XmlElement("interface")]
        public string Interface
        {
            get { return InterfaceField; }
            set { InterfaceField = value; }
        }

        /// <summary>
        /// Name of the interface owner. Valid values are 'cluster' and namespace. Optional parameter.
        /// </summary>
        [XmlElement("interface-owner")]
        public string InterfaceOwner
        {
            get { return InterfaceOwnerField; }
            set { InterfaceOwnerField = value; }
        }

        /// <summary>
        /// Node for the network diagnostic operation. Optional parameter.
        /// </summary>
        [XmlElement("node")]
        public string Node
        {
            get { return NodeField; }
            set { NodeField = value; }
        }

        /// <summary>
        /// Set the number of queries per hop. Default is 3. Optional parameter.
        /// </summary>
        [XmlElement("nqueries")]
        public long? Nqueries
        {
            get { return NqueriesField; }
            set
            {
                // With the default three queries per hop and the default four-second wait, a hop
                // that never answers can take up to 12 seconds.
                NqueriesField = value;
                NqueriesSpecified = true;
            }
        }

        /// <summary>
        /// Print hop addresses numerically rather than symbolically and numerically.
        /// Optional parameter.
        /// </summary>
        [XmlElement("numeric")]
        public bool? Numeric
        {
            get { return NumericField; }
            set
            {
                NumericField = value;
                NumericSpecified = true;
            }
        }

        /// <summary>
        /// Packet size. The range of values is 64 to 65408 bytes. When the action is not
        /// specified, this parameter uses a default. Optional parameter.
        /// </summary>
        [XmlElement("packet-size")]
        public long? PacketSize
        {
            get { return PacketSizeField; }
            set
            {
                // Bytes, 64 to 65408; the setter does not clamp the value.
                PacketSizeField = value;
                PacketSizeSpecified = true;
            }
        }

        /// <summary>
        /// Starting UDP port value. Default value is 33434. Optional parameter.
        /// </summary>
        [XmlElement("port")]
        public long? Port
        {
            get { return PortField; }
            set
            {
                // Starting port for UDP probes; it has no bearing on ICMP probes.
                PortField = value;
                PortSpecified = true;
            }
        }

        /// <summary>
        /// Use ICMP echo request instead of UDP.
        /// </summary>
        [XmlElement("use-icmp6")]
        public bool? UseIcmp6
        {
            get { return UseIcmp6Field; }
            set
            {
                // Nothing in this class keeps UseIcmp6 and UseUdp from both being set, although
                // they name opposite probe types.
                UseIcmp6Field = value;
                UseIcmp6Specified = true;
            }
        }

        /// <summary>
        /// Use UDP instead of ICMP. Optional parameter.
        /// </summary>
        [XmlElement("use-udp")]
        public bool? UseUdp
        {
            get { return UseUdpField; }
            set
            {
                UseUdpField = value;
                UseUdpSpecified = true;
            }
        }

        /// <summary>
        /// Print received queries. Optional parameter.
        /// </summary>
        [XmlElement("verbose")]
        public bool? Verbose
        {
            get { return VerboseField; }
            set
            {
                VerboseField = value;
                VerboseSpecified = true;
            }
        }

        /// <summary>
        /// Set timeout to wait for a response. Default value is 4 seconds. Optional parameter.
        /// </summary>
        [XmlElement("wait-time")]
        public int? WaitTime
        {
            get { return WaitTimeField; }
            set
            {
                // Whole seconds, held as an int; the default is 4 per the description.
                WaitTimeField = value;
                WaitTimeSpecified = true;
            }
        }
    }
}
