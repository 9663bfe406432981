namespace GaldaLor.Filer.Cluster.ServiceProcessor {
    using System = global::System;
    using global::System.Xml.Serialization;
    /// <summary>
    /// Service processor current network information.
    /// </summary>
    [XmlRoot("service-processor-network-info")]
    public partial class ServiceProcessorNetworkInfo : GaldaLor.NaSerializable {
        private string AddressTypeField;
        private string DeviceTypeField;
        private string DhcpField;
        private string GatewayIpAddressField;
        private string IpAddressField;
        private global::System.Nullable<bool> IsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        private global::System.Nullable<bool> IsIpv6RaEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsIpv6RaEnabledSpecified;
        private string LinkLocalIpAddressField;
        private string LinkStatusField;
        private string MacAddressField;
        private string NetmaskField;
        private string NodeField;
        private global::System.Nullable<int> PrefixLengthField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PrefixLengthSpecified;
        private string RouterIpAddressField;
        private string SetupFailureReasonField;
        private string SetupStatusField;
        private string StatusField;
        private string SubnetNameField;
        /// <summary>
        /// Type of address IPv4 or IPv6 which is displayed with
        /// -type parameter.
        /// </summary>
        [XmlElement("address-type")]
        public string AddressType {
            // Tells which address members apply: Netmask for IPv4 and PrefixLength for IPv6.
            get {
                return this.AddressTypeField;
            }
            set {
                this.AddressTypeField = value;
            }
        }
        
        /// <summary>
        /// Service Processor network device - physical or logical.
        /// </summary>
        [XmlElement("device-type")]
        public string DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                this.DeviceTypeField = value;
            }
        }
        
        /// <summary>
        /// Set to true if network address was configured using
        /// DHCP protocol.
        /// </summary>
        [XmlElement("dhcp")]
        public string Dhcp {
            // This is a string, not a bool, even though it reads as true or false. Callers must
            // compare the text.
            get {
                return this.DhcpField;
            }
            set {
                this.DhcpField = value;
            }
        }
        
        /// <summary>
        /// The gateway for the subnet on which the system's
        /// IP address is configured.
        /// </summary>
        [XmlElement("gateway-ip-address")]
        public string GatewayIpAddress {
            get {
                return this.GatewayIpAddressField;
            }
            set {
                this.GatewayIpAddressField = value;
            }
        }
        
        /// <summary>
        /// IP address of the Service Processor.
        /// </summary>
        [XmlElement("ip-address")]
        public string IpAddress {
            get {
                return this.IpAddressField;
            }
            set {
                this.IpAddressField = value;
            }
        }
        
        /// <summary>
        /// Status of Service Processor network.
        /// </summary>
        [XmlElement("is-enabled")]
        public System.Nullable<bool> IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                this.IsEnabledField = value;
                // Every assignment, null included, sets IsEnabledSpecified.
                this.IsEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Status of Detection and Configuration of IPv6
        /// router on service processor using IPv6 Router
        /// Advertisement Messages.
        /// </summary>
        [XmlElement("is-ipv6-ra-enabled")]
        public System.Nullable<bool> IsIpv6RaEnabled {
            get {
                return this.IsIpv6RaEnabledField;
            }
            set {
                this.IsIpv6RaEnabledField = value;
                this.IsIpv6RaEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// IPv6 link local address of service processor which
        /// is automatically derived from its MAC address.
        /// </summary>
        [XmlElement("link-local-ip-address")]
        public string LinkLocalIpAddress {
            // IPv6 link-local addresses lie in fe80::/10, so a value here begins with fe80.
            get {
                return this.LinkLocalIpAddressField;
            }
            set {
                this.LinkLocalIpAddressField = value;
            }
        }
        
        /// <summary>
        /// Service processor network link status. possible
        /// values are fault, inq_fail, up, down.
        /// </summary>
        [XmlElement("link-status")]
        public string LinkStatus {
            // Only fault, inq_fail, up and down are listed. Treat any other text as an unknown
            // state.
            get {
                return this.LinkStatusField;
            }
            set {
                this.LinkStatusField = value;
            }
        }
        
        /// <summary>
        /// MAC address of the Service Processor.
        /// </summary>
        [XmlElement("mac-address")]
        public string MacAddress {
            get {
                return this.MacAddressField;
            }
            set {
                this.MacAddressField = value;
            }
        }
        
        /// <summary>
        /// Netmask for subnet on which the system's IP address
        /// is configured.
        /// </summary>
        [XmlElement("netmask")]
        public string Netmask {
            get {
                return this.NetmaskField;
            }
            set {
                this.NetmaskField = value;
            }
        }
        
        /// <summary>
        /// The cluster node name of the service processor.
        /// </summary>
        [XmlElement("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// IPv6 prefix length for serivce processor.
        /// </summary>
        [XmlElement("prefix-length")]
        public System.Nullable<int> PrefixLength {
            // An IPv6 prefix length runs from 0 to 128. For example, 64 leaves the low 64 bits for
            // the interface identifier.
            get {
                return this.PrefixLengthField;
            }
            set {
                this.PrefixLengthField = value;
                // Every assignment, null included, sets PrefixLengthSpecified.
                this.PrefixLengthSpecified = true;
            }
        }
        
        /// <summary>
        /// IP address of the router present in the subnet.
        /// </summary>
        [XmlElement("router-ip-address")]
        public string RouterIpAddress {
            get {
                return this.RouterIpAddressField;
            }
            set {
                this.RouterIpAddressField = value;
            }
        }
        
        /// <summary>
        /// Field to display the reason for network setup failure.
        /// </summary>
        [XmlElement("setup-failure-reason")]
        public string SetupFailureReason {
            // Read this together with SetupStatus; the reason text bears on a failed setup.
            get {
                return this.SetupFailureReasonField;
            }
            set {
                this.SetupFailureReasonField = value;
            }
        }
        
        /// <summary>
        /// Status of service processor network setup which
        /// is pending, active, failed.
        /// </summary>
        [XmlElement("setup-status")]
        public string SetupStatus {
            // The listed states are pending, active and failed. Pending means setup has no final
            // outcome yet.
            get {
                return this.SetupStatusField;
            }
            set {
                this.SetupStatusField = value;
            }
        }
        
        /// <summary>
        /// Status of Service Processor.
        /// </summary>
        [XmlElement("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        /// <summary>
        /// The subnet on which the system's IP address is configured.
        /// </summary>
        [XmlElement("subnet-name")]
        public string SubnetName {
            get {
                return this.SubnetNameField;
            }
            set {
                this.SubnetNameField = value;
            }
        }
    }
}
