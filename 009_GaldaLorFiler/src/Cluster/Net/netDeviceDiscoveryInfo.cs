namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;

    /// <summary>
    /// List of discovered neighbors connected to the specified port.
    ///
    ///
    /// <br />
    /// This is a subset of the objects defined in galdalor.webservices.objectDefinition.net_device.rev3000.objectdefinition, as shown below.
    /// The indentation shows the sub-object hierarchy, and for each object there is a list of the fields belonging
    /// to that object. Each object in the hierarchy is a complex type definition that has been included in this file.
    /// (All of the objects may not be shown, and only the fields in this subset of objects are included.) <br/>
    /// <ul>
    /// <li>base object definition (equivalent to extends="galdalor.webservices.objectDefinition:baseObjectDefinition" in base-object-definition.xsd)<br />
    ///     All objects contain two extra fields - instanceId and complexObjectState.
    /// <li>object definition (equivalent to extends="galdalor.webservices.objectDefinition:objectDefinition" in object-definition.xsd)<br />
    ///     All objects contain a XML namespace specifier optional element - xmlns
    /// <li>net-device-discovery-info<br />
    ///   List of discovered neighbors connected to the specified port.
    ///   <ul>
    ///   <li>capabilities<br />
    ///     List of capabilities supported by this device
    ///   <li>device-ip<br />
    ///     Specifies the device IP addresses.
    ///   <li>discovered-device<br />
    ///     Name of the discovered device
    ///   <li>hold-time-remaining<br />
    ///     Time remaining in seconds for which this discovery is valid
    ///   <li>interface<br />
    ///     Specifies the device interface.
    ///   <li>node<br />
    ///     Specifies the node name.
    ///   <li>platform<br />
    ///     Specifies the device model.
    ///   <li>port<br />
    ///     Specifies the device port.
    ///   <li>version<br />
    ///     Specifies the device software version.
    ///   </ul>
    /// </ul>
    /// </summary>
    [XmlRootAttribute("net-device-discovery-info")]
    public partial class NetDeviceDiscoveryInfo : GaldaLor.NaSerializable {
        private string[] CapabilitiesField;
        private string[] DeviceIpField;
        private string DiscoveredDeviceField;
        private long? HoldTimeRemainingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HoldTimeRemainingSpecified;
        private string InterfaceField;
        private string NodeField;
        private string PlatformField;
        private string PortField;
        private string VersionField;
        /// <summary>
        /// List of capabilities supported by this device
        /// </summary>
        [XmlArrayItemAttribute("device-capability")]
        [XmlArrayAttribute("capabilities")]
        public string[] Capabilities {
            // Each capability is one device-capability element inside capabilities. A null array
            // omits the wrapper element entirely.
            get { return CapabilitiesField; }
            set { CapabilitiesField = value; }
        }

        /// <summary>
        /// Specifies the device IP addresses.
        /// </summary>
        [XmlArrayItemAttribute("ip-address")]
        [XmlArrayAttribute("device-ip")]
        public string[] DeviceIp {
            // A device may report several addresses, so this is an array of ip-address elements
            // rather than a single string.
            get { return DeviceIpField; }
            set { DeviceIpField = value; }
        }

        /// <summary>
        /// Name of the discovered device
        /// </summary>
        [XmlElementAttribute("discovered-device")]
        public string DiscoveredDevice {
            // The name reported by the neighbor itself; it is not checked here.
            get { return DiscoveredDeviceField; }
            set { DiscoveredDeviceField = value; }
        }

        /// <summary>
        /// Time remaining in seconds for which this discovery is valid
        /// </summary>
        [XmlElementAttribute("hold-time-remaining")]
        public long? HoldTimeRemaining {
            // Counted in seconds from when the response was produced, so a stored copy goes stale.
            // For example, a value of 120 means the entry stays valid for about two more minutes
            // after the read.
            get { return HoldTimeRemainingField; }
            set { HoldTimeRemainingField = value; HoldTimeRemainingSpecified = true; }
        }

        /// <summary>
        /// Specifies the device interface.
        /// </summary>
        [XmlElementAttribute("interface")]
        public string Interface {
            // This is the interface on the discovered device, not the local port.
            get { return InterfaceField; }
            set { InterfaceField = value; }
        }

        /// <summary>
        /// Specifies the node name.
        /// </summary>
        [XmlElementAttribute("node")]
        public string Node {
            // The local node that saw the neighbor, unlike Platform and Version, which describe
            // the remote device.
            get { return NodeField; }
            set { NodeField = value; }
        }

        /// <summary>
        /// Specifies the device model.
        /// </summary>
        [XmlElementAttribute("platform")]
        public string Platform {
            // Free text describing the device model, with no format check.
            get { return PlatformField; }
            set { PlatformField = value; }
        }

        /// <summary>
        /// Specifies the device port.
        /// </summary>
        [XmlElementAttribute("port")]
        public string Port {
            // The port on the discovered device, paired with Node on the local side.
            get { return PortField; }
            set { PortField = value; }
        }

        /// <summary>
        /// Specifies the device software version.
        /// </summary>
        [XmlElementAttribute("version")]
        public string Version {
            // Kept as reported text and never parsed as a version number.
            get { return VersionField; }
            set { VersionField = value; }
        }
    }
}
