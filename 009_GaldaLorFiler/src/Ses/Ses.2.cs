/*
 * Defines XmlSerializer data classes for three records: one with two plain string elements, one
 * describing a connector and its cable, and one describing a module's control-path settings and
 * status. Each public property maps to a child element named in its XmlElement attribute. Some
 * nullable properties instead store their value in a private field and pair it with a public
 * Specified flag that their setter raises. XmlSerializer reads that flag to decide whether to
 * write the element, and sets it when it reads the element back.
 */
using System.Xml.Serialization;
///
/// GaldaLor.Filer.Ses
///
namespace GaldaLor.Filer.Ses {
    ///
    /// xyratex-specific-info
    ///
    [XmlRoot("xyratex-specific-info")]
    public class XyratexSpecificInfo : NaSerializable {
        /// xyratex-option-setting info
        [XmlElement("xyratex-option-setting")]
        public string XyratexOptionSetting { get; set; }

        /// xyratex-serial-no info
        [XmlElement("xyratex-serial-no")]
        public string XyratexSerialNo { get; set; }
    }
    ///
    /// sas-connector-info
    ///
    [XmlRoot("sas-connector-info")]
    public partial class SasConnectorInfo : NaSerializable {
        /// <summary>
        /// Backing store for IsConnectorError. It is private, so XmlSerializer never touches it
        /// directly and the value always passes through the public property.
        /// </summary>
        private bool? IsConnectorErrorField;
        /// <summary>
        /// XmlSerializer treats a public bool named after a member plus "Specified" as that
        /// member's presence flag. When it is false, is-connector-error is left out on write;
        /// reading the element sets it true. XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsConnectorErrorSpecified;
        /// <summary>
        /// Backing store for SwapCount; it starts null.
        /// </summary>
        private int? SwapCountField;
        /// <summary>
        /// Starts false, so a new instance writes no swap-count element until SwapCount is
        /// assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SwapCountSpecified;
        /// attached-serial-no info
        [XmlElement("attached-serial-no")]
        public string AttachedSerialNo { get; set; }

        /// cable-end-identifier info
        [XmlElement("cable-end-identifier")]
        public string CableEndIdentifier { get; set; }

        /// cable-length info
        [XmlElement("cable-length")]
        public string CableLength { get; set; }

        /// cable-manufacturer info
        [XmlElement("cable-manufacturer")]
        public string CableManufacturer { get; set; }

        /// cable-part-no info
        [XmlElement("cable-part-no")]
        public string CablePartNo { get; set; }

        /// cable-serial-no info
        [XmlElement("cable-serial-no")]
        public string CableSerialNo { get; set; }

        /// cable-technology info
        [XmlElement("cable-technology")]
        public string CableTechnology { get; set; }

        /// cable-type info
        [XmlElement("cable-type")]
        public string CableType { get; set; }

        /// connector-designator info
        [XmlElement("connector-designator")]
        public string ConnectorDesignator { get; set; }

        /// connector-no info
        [XmlElement("connector-no")]
        public int? ConnectorNo { get; set; }

        /// is-cable-connected info
        [XmlElement("is-cable-connected")]
        public bool? IsCableConnected { get; set; }

        /// is-connector-error info
        [XmlElement("is-connector-error")]
        public bool? IsConnectorError {
            // A null result can mean either never set or explicitly set to null.
            // IsConnectorErrorSpecified is what tells these two cases apart.
            get { return IsConnectorErrorField; }
            // Any assignment, null included, raises the flag, and nothing here lowers it again. To
            // drop the element after it has been set, clear IsConnectorErrorSpecified directly.
            set { IsConnectorErrorField = value; IsConnectorErrorSpecified = true; }
        }

        /// shelf-module info
        [XmlElement("shelf-module")]
        public string ShelfModule { get; set; }

        /// swap-count info
        [XmlElement("swap-count")]
        public int? SwapCount {
            get { return SwapCountField; }
            // Example: SwapCount = 3 stores 3 and sets SwapCountSpecified, so swap-count is
            // written with 3. An instance whose SwapCount is never assigned keeps the flag false
            // and omits the element.
            set { SwapCountField = value; SwapCountSpecified = true; }
        }
    }
    ///
    /// alternate-control-path-info
    ///
    [XmlRoot("alternate-control-path-info")]
    public partial class AlternateControlPathInfo : NaSerializable {
        /// <summary>
        /// Five private fields follow, each paired with a Specified flag of the same stem. The
        /// remaining properties of this class are auto-properties with no flag.
        /// </summary>
        private bool? IsAcpElementErrorField;
        /// <summary>
        /// Presence flag for is-acp-element-error; it is ignored as an element itself and governs
        /// whether IsAcpElementError is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAcpElementErrorSpecified;
        private bool? IsAcpElementNotInstalledField;
        /// <summary>
        /// Presence flag for is-acp-element-not-installed, raised only by the
        /// IsAcpElementNotInstalled setter or by the serializer.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAcpElementNotInstalledSpecified;
        private bool? IsControllerAcpActiveField;
        /// <summary>
        /// Presence flag for is-controller-acp-active.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsControllerAcpActiveSpecified;
        private bool? IsControllerAcpEnabledField;
        /// <summary>
        /// Presence flag for is-controller-acp-enabled.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsControllerAcpEnabledSpecified;
        private long? ModuleResetCountField;
        /// <summary>
        /// Presence flag for module-reset-count, the only flagged member here of type long? rather
        /// than bool?.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ModuleResetCountSpecified;
        /// acp-element-no info
        [XmlElement("acp-element-no")]
        public int? AcpElementNo { get; set; }

        /// controller-acp-connection-status info
        [XmlElement("controller-acp-connection-status")]
        public string ControllerAcpConnectionStatus { get; set; }

        /// controller-acp-domain info
        [XmlElement("controller-acp-domain")]
        public string ControllerAcpDomain { get; set; }

        /// controller-acp-ethernet-port info
        [XmlElement("controller-acp-ethernet-port")]
        public string ControllerAcpEthernetPort { get; set; }

        /// controller-acp-ip-address info
        [XmlElement("controller-acp-ip-address")]
        public string ControllerAcpIpAddress { get; set; }

        /// controller-acp-netmask info
        [XmlElement("controller-acp-netmask")]
        public string ControllerAcpNetmask { get; set; }

        /// is-acp-element-error info
        [XmlElement("is-acp-element-error")]
        public bool? IsAcpElementError {
            get { return IsAcpElementErrorField; }
            // Setting false still marks the element present, so false is written rather than
            // omitted.
            set { IsAcpElementErrorField = value; IsAcpElementErrorSpecified = true; }
        }

        /// is-acp-element-not-installed info
        [XmlElement("is-acp-element-not-installed")]
        public bool? IsAcpElementNotInstalled {
            get { return IsAcpElementNotInstalledField; }
            // Same pattern: the value and the flag change together, and the flag is never reset
            // here.
            set { IsAcpElementNotInstalledField = value; IsAcpElementNotInstalledSpecified = true; }
        }

        /// is-controller-acp-active info
        [XmlElement("is-controller-acp-active")]
        public bool? IsControllerAcpActive {
            get { return IsControllerAcpActiveField; }
            // Assigning null still sets IsControllerAcpActiveSpecified to true.
            set { IsControllerAcpActiveField = value; IsControllerAcpActiveSpecified = true; }
        }

        /// is-controller-acp-enabled info
        [XmlElement("is-controller-acp-enabled")]
        public bool? IsControllerAcpEnabled {
            get { return IsControllerAcpEnabledField; }
            // Raises IsControllerAcpEnabledSpecified on every assignment.
            set { IsControllerAcpEnabledField = value; IsControllerAcpEnabledSpecified = true; }
        }

        /// module-firmware-revision info
        [XmlElement("module-firmware-revision")]
        public string ModuleFirmwareRevision { get; set; }

        /// module-ip-address info
        [XmlElement("module-ip-address")]
        public string ModuleIpAddress { get; set; }

        /// module-mac-address info
        [XmlElement("module-mac-address")]
        public string ModuleMacAddress { get; set; }

        /// module-name info
        [XmlElement("module-name")]
        public string ModuleName { get; set; }

        /// module-reset-count info
        [XmlElement("module-reset-count")]
        public long? ModuleResetCount {
            get { return ModuleResetCountField; }
            // Example: ModuleResetCount = 0 sets the flag, so a zero count is still written rather
            // than treated as absent.
            set { ModuleResetCountField = value; ModuleResetCountSpecified = true; }
        }

        /// module-status info
        [XmlElement("module-status")]
        public string ModuleStatus { get; set; }

        /// module-status-time info
        [XmlElement("module-status-time")]
        public string ModuleStatusTime { get; set; }
    }
}
