namespace GaldaLor.Filer.Cluster.Fcp {
/// <summary>
/// Utility class for passing adapter configuration information.
///*Attributes*: key, required, modifiable
/// </summary>
[global::System.Xml.Serialization.XmlRoot("fcp-config-adapter-info")]
public partial class FcpConfigAdapterInfo : global::GaldaLor.NaSerializable {
    private string AdapterField;
    private long? CacheLineSizeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CacheLineSizeSpecified;
    private string ConnectionEstablishedField;
    private long? DataLinkRateField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DataLinkRateSpecified;
    private bool? ExternalGbicEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExternalGbicEnabledSpecified;
    private bool? FabricEstablishedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FabricEstablishedSpecified;
    private string FabricNameField;
    private string FirmwareRevField;
    private string HardwareRevField;
    private string InfoNameField;
    private bool? IsSfpDiagnosticsInternallyCalibratedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSfpDiagnosticsInternallyCalibratedSpecified;
    private bool? IsSfpOpticalTransceiverValidField;
    private bool? IsSfpRxPowerInRangeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSfpRxPowerInRangeSpecified;
    private bool? IsSfpTxPowerInRangeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSfpTxPowerInRangeSpecified;
    private int? MaxSpeedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxSpeedSpecified;
    private string MediaTypeField;
    private string MpiFirmwareRevField;
    private string NodeField;
    private string NodeNameField;
    private long? PacketSizeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PacketSizeSpecified;
    private long? PciBusWidthField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PciBusWidthSpecified;
    private long? PciClockSpeedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PciClockSpeedSpecified;
    private string PhyFirmwareRevField;
    private long? PhysicalDataLinkRateField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalDataLinkRateSpecified;
    private string PhysicalLinkStateField;
    private string PhysicalProtocolField;
    private long? PortAddressField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortAddressSpecified;
    private string PortNameField;
    private string PreloadTableRevField;
    private string SfpConnectorField;
    private string SfpDateCodeField;
    private string SfpEncodingField;
    private string SfpFcSpeedcapabilitiesField;
    private string SfpFormfactorField;
    private string SfpPartNumberField;
    private string SfpRevField;
    private string SfpRxPowerField;
    private string SfpSerialNumberField;
    private string SfpTxPowerField;
    private string SfpVendorNameField;
    private string SfpVendorOuiField;
    private long? SfpWavelengthField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SfpWavelengthSpecified;
    private string SpeedField;
    private bool? SramParityEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SramParityEnabledSpecified;
    private string StateField;
    private string SwitchPortField;
    private long? VlanIdField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VlanIdSpecified;
    /// <summary>
    /// The name of the adapter.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("adapter")]
    public string Adapter {
        // Adapter is the adapter name. Node, further down, is the filer node name.
        get {
            return AdapterField;
        }
        set {
            AdapterField = value;
        }
    }

    /// <summary>
    /// Cache line size (in number of 32-bit words or 4 byte words).
    ///                         Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("cache-line-size")]
    public long? CacheLineSize {
        get {
            return CacheLineSizeField;
        }
        set {
            CacheLineSizeField = value;
            // The size is counted in 32-bit words, so 16 means 64 bytes (16 × 4).
            CacheLineSizeSpecified = true;
        }
    }

    /// <summary>
    /// Connection indication (loop/pt-to-pt).
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("connection-established")]
    public string ConnectionEstablished {
        // This is text such as loop or pt-to-pt, and it is not validated against a fixed set.
        get {
            return ConnectionEstablishedField;
        }
        set {
            ConnectionEstablishedField = value;
        }
    }

    /// <summary>
    /// Current data link rate (in Gbit/sec).
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("data-link-rate")]
    public long? DataLinkRate {
        get {
            return DataLinkRateField;
        }
        set {
            DataLinkRateField = value;
            // The rate is in Gbit/sec, so 16 means 16 Gbit/sec. Any assignment sets
            // DataLinkRateSpecified to true.
            DataLinkRateSpecified = true;
        }
    }

    /// <summary>
    /// Flag to enable external GBIC support for the adapter.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("external-gbic-enabled")]
    public bool? ExternalGbicEnabled {
        get {
            return ExternalGbicEnabledField;
        }
        set {
            ExternalGbicEnabledField = value;
            ExternalGbicEnabledSpecified = true;
        }
    }

    /// <summary>
    /// Indicates whether or not fabric has been established (true/false).
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("fabric-established")]
    public bool? FabricEstablished {
        // A null here means not reported, which is different from false, meaning no fabric.
        get {
            return FabricEstablishedField;
        }
        set {
            FabricEstablishedField = value;
            FabricEstablishedSpecified = true;
        }
    }

    /// <summary>
    /// Fabric name for the currently attached fabric.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("fabric-name")]
    public string FabricName {
        get {
            return FabricNameField;
        }
        set {
            FabricNameField = value;
        }
    }

    /// <summary>
    /// Firmware revision level.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("firmware-rev")]
    public string FirmwareRev {
        get {
            return FirmwareRevField;
        }
        set {
            FirmwareRevField = value;
        }
    }

    /// <summary>
    /// Hardware revision level.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("hardware-rev")]
    public string HardwareRev {
        get {
            return HardwareRevField;
        }
        set {
            HardwareRevField = value;
        }
    }

    /// <summary>
    /// Name of this interconnect (FCVI, FCAL, etc).
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("info-name")]
    public string InfoName {
        get {
            return InfoNameField;
        }
        set {
            InfoNameField = value;
        }
    }

    /// <summary>
    /// Indicates whether or not the calibration of the SFP's diagnostic subsystem was performed on the transceiver module during manufacturing.
    ///                         Note that if the transceiver module is not compliant with the SFF-8472 specification or does not return this information, it will appear as false.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("is-sfp-diagnostics-internally-calibrated")]
    public bool? IsSfpDiagnosticsInternallyCalibrated {
        get {
            // A transceiver that is not SFF-8472 compliant, or that does not report this, also
            // shows false. False therefore does not prove the calibration was skipped.
            return IsSfpDiagnosticsInternallyCalibratedField;
        }
        set {
            IsSfpDiagnosticsInternallyCalibratedField = value;
            IsSfpDiagnosticsInternallyCalibratedSpecified = true;
        }
    }

    /// <summary>
    /// Indicates whether or not the SFP transceiver module is defective or not.  It may appear as true if the transceiver does not support this kind of calculation.
    ///                         Note: It will appear as false until the transceiver contents have been successfully queried.  There may be a short period of time as the system queries the SFP module after an adapter online event that this will appear as false.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("is-sfp-optical-transceiver-valid")]
    public bool? IsSfpOpticalTransceiverValid {
        // Shortly after an adapter comes online this can read false only because the module has
        // not been queried yet. It can also read true when the transceiver cannot run the check.
        get {
            return IsSfpOpticalTransceiverValidField;
        }
        set {
            IsSfpOpticalTransceiverValidField = value;
        }
    }

    /// <summary>
    /// Indicates whether RX power of the SFP module is in range or not.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("is-sfp-rx-power-in-range")]
    public bool? IsSfpRxPowerInRange {
        get {
            return IsSfpRxPowerInRangeField;
        }
        set {
            IsSfpRxPowerInRangeField = value;
            IsSfpRxPowerInRangeSpecified = true;
        }
    }

    /// <summary>
    /// Indicates whether TX power of the SFP module is in range or not.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("is-sfp-tx-power-in-range")]
    public bool? IsSfpTxPowerInRange {
        get {
            return IsSfpTxPowerInRangeField;
        }
        set {
            IsSfpTxPowerInRangeField = value;
            IsSfpTxPowerInRangeSpecified = true;
        }
    }

    /// <summary>
    /// Maximum speed of the adapter in Gbit/sec.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("max-speed")]
    public int? MaxSpeed {
        get {
            // Unlike the other numeric fields, this one is int?, not long?. The speed is in
            // Gbit/sec.
            return MaxSpeedField;
        }
        set {
            MaxSpeedField = value;
            MaxSpeedSpecified = true;
        }
    }

    /// <summary>
    /// The type of media (copper or fiber).
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("media-type")]
    public string MediaType {
        get {
            return MediaTypeField;
        }
        set {
            MediaTypeField = value;
        }
    }

    /// <summary>
    /// MPI firmware revision level.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("mpi-firmware-rev")]
    public string MpiFirmwareRev {
        get {
            return MpiFirmwareRevField;
        }
        set {
            MpiFirmwareRevField = value;
        }
    }

    /// <summary>
    /// Filer node name.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("node")]
    public string Node {
        // This is the filer node name, not the world-wide name. The world-wide name is in
        // NodeName.
        get {
            return NodeField;
        }
        set {
            NodeField = value;
        }
    }

    /// <summary>
    /// Domain-wide world-wide name for the adapter node.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("node-name")]
    public string NodeName {
        // The domain-wide world-wide name for the adapter node. It is distinct from Node.
        get {
            return NodeNameField;
        }
        set {
            NodeNameField = value;
        }
    }

    /// <summary>
    /// Indicates the maximum size of a frame payload in bytes.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("packet-size")]
    public long? PacketSize {
        get {
            return PacketSizeField;
        }
        set {
            PacketSizeField = value;
            // This is the maximum frame payload in bytes, so 2048 means 2 KB per frame.
            PacketSizeSpecified = true;
        }
    }

    /// <summary>
    /// Size of the PCI bus width: 32 or 64 bit.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("pci-bus-width")]
    public long? PciBusWidth {
        get {
            return PciBusWidthField;
        }
        set {
            PciBusWidthField = value;
            // Expected values are 32 or 64 bits, but nothing here checks that.
            PciBusWidthSpecified = true;
        }
    }

    /// <summary>
    /// PCI bus clock (in MHz).
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("pci-clock-speed")]
    public long? PciClockSpeed {
        get {
            return PciClockSpeedField;
        }
        set {
            PciClockSpeedField = value;
            // The clock is in MHz, so 66 means 66 MHz.
            PciClockSpeedSpecified = true;
        }
    }

    /// <summary>
    /// PHY firmware revision level.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("phy-firmware-rev")]
    public string PhyFirmwareRev {
        get {
            return PhyFirmwareRevField;
        }
        set {
            PhyFirmwareRevField = value;
        }
    }

    /// <summary>
    /// Current speed at which the physical transport is able to run (in Gbit/sec).
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("physical-data-link-rate")]
    public long? PhysicalDataLinkRate {
        get {
            return PhysicalDataLinkRateField;
        }
        set {
            PhysicalDataLinkRateField = value;
            // The rate is in Gbit/sec, like DataLinkRate. This one reports what the physical
            // transport can run at.
            PhysicalDataLinkRateSpecified = true;
        }
    }

    /// <summary>
    /// Indication of the most recently detected current physical transport state.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("physical-link-state")]
    public string PhysicalLinkState {
        get {
            return PhysicalLinkStateField;
        }
        set {
            PhysicalLinkStateField = value;
        }
    }

    /// <summary>
    /// Information regarding the most recent protocol over the physical link.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("physical-protocol")]
    public string PhysicalProtocol {
        get {
            return PhysicalProtocolField;
        }
        set {
            PhysicalProtocolField = value;
        }
    }

    /// <summary>
    /// Valid port address. Tape devices only.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("port-address")]
    public long? PortAddress {
        // This is meaningful only for tape devices. Any assignment sets PortAddressSpecified to
        // true.
        get {
            return PortAddressField;
        }
        set {
            PortAddressField = value;
            PortAddressSpecified = true;
        }
    }

    /// <summary>
    /// Adapter name.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("port-name")]
    public string PortName {
        get {
            return PortNameField;
        }
        set {
            PortNameField = value;
        }
    }

    /// <summary>
    /// Preload table revision level.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("preload-table-rev")]
    public string PreloadTableRev {
        get {
            return PreloadTableRevField;
        }
        set {
            PreloadTableRevField = value;
        }
    }

    /// <summary>
    /// Description of the connector type for the SFP adapter. Optional.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-connector")]
    public string SfpConnector {
        get {
            return SfpConnectorField;
        }
        set {
            SfpConnectorField = value;
        }
    }

    /// <summary>
    /// The manufacturer's date code for the SFP.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-date-code")]
    public string SfpDateCode {
        get {
            return SfpDateCodeField;
        }
        set {
            SfpDateCodeField = value;
        }
    }

    /// <summary>
    /// The bit rate, nominal as defined by MSA (Multi Source Agreement).
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-encoding")]
    public string SfpEncoding {
        get {
            return SfpEncodingField;
        }
        set {
            SfpEncodingField = value;
        }
    }

    /// <summary>
    /// Description of data rates from SFP's identification field.                         Bit #       Media(s) Occupied                         4           100GBytes/Sec FC                        5           200GBytes/Sec FC                         6           400GBytes/Sec FC                         7           800GBytes/Sec FC
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-fc-speedcapabilities")]
    public string SfpFcSpeedcapabilities {
        // This is descriptive text built from the SFP identification bits, where bits 4 through 7
        // name the FC rates. It is not a numeric mask.
        get {
            return SfpFcSpeedcapabilitiesField;
        }
        set {
            SfpFcSpeedcapabilitiesField = value;
        }
    }

    /// <summary>
    /// Description of the SFP format (de facto standard package with moderate capability for hot-plugging).
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-formfactor")]
    public string SfpFormfactor {
        get {
            return SfpFormfactorField;
        }
        set {
            SfpFormfactorField = value;
        }
    }

    /// <summary>
    /// The manufacturer's part number.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-part-number")]
    public string SfpPartNumber {
        get {
            return SfpPartNumberField;
        }
        set {
            SfpPartNumberField = value;
        }
    }

    /// <summary>
    /// The manufacturer's revision location for the SFP.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-rev")]
    public string SfpRev {
        get {
            return SfpRevField;
        }
        set {
            SfpRevField = value;
        }
    }

    /// <summary>
    /// The current calculated power received at SFP's optical input (dBm).
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-rx-power")]
    public string SfpRxPower {
        // This is dBm carried as a string, so parse it before comparing with thresholds.
        // SfpTxPower works the same way.
        get {
            return SfpRxPowerField;
        }
        set {
            SfpRxPowerField = value;
        }
    }

    /// <summary>
    /// The manufacturer's serial number.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-serial-number")]
    public string SfpSerialNumber {
        get {
            return SfpSerialNumberField;
        }
        set {
            SfpSerialNumberField = value;
        }
    }

    /// <summary>
    /// The current calculated power received at SFP's optical output (dBm).
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-tx-power")]
    public string SfpTxPower {
        get {
            return SfpTxPowerField;
        }
        set {
            SfpTxPowerField = value;
        }
    }

    /// <summary>
    /// Name of the device manufacturer.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-vendor-name")]
    public string SfpVendorName {
        get {
            return SfpVendorNameField;
        }
        set {
            SfpVendorNameField = value;
        }
    }

    /// <summary>
    /// The vendor's Organization Unique Identifier according to IEEE Standard 802.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-vendor-oui")]
    public string SfpVendorOui {
        get {
            return SfpVendorOuiField;
        }
        set {
            SfpVendorOuiField = value;
        }
    }

    /// <summary>
    /// Indicator used to verify pair of SFPs (FC 10G sfp's only).
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sfp-wavelength")]
    public long? SfpWavelength {
        get {
            // This pair check applies to FC 10G SFPs only, so other modules may leave it null.
            return SfpWavelengthField;
        }
        set {
            SfpWavelengthField = value;
            SfpWavelengthSpecified = true;
        }
    }

    /// <summary>
    /// Current speed of the adapter.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("speed")]
    public string Speed {
        // This is the current speed as text. For a numeric rate in Gbit/sec, use DataLinkRate.
        get {
            return SpeedField;
        }
        set {
            SpeedField = value;
        }
    }

    /// <summary>
    /// Flag to enable SRAM parity checking for the adapter.
    ///                         Mode: PROTECTED
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("sram-parity-enabled")]
    public bool? SramParityEnabled {
        get {
            return SramParityEnabledField;
        }
        set {
            SramParityEnabledField = value;
            // This is a PROTECTED-mode setting. Any assignment sets SramParityEnabledSpecified to
            // true.
            SramParityEnabledSpecified = true;
        }
    }

    /// <summary>
    /// State of the interconnect, up or down.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("state")]
    public string State {
        get {
            return StateField;
        }
        set {
            StateField = value;
        }
    }

    /// <summary>
    /// Port number where the adapter is connected to the switch.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("switch-port")]
    public string SwitchPort {
        // This is the switch port number, carried as a string.
        get {
            return SwitchPortField;
        }
        set {
            SwitchPortField = value;
        }
    }

    /// <summary>
    /// VLAN id.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("vlan-id")]
    public long? VlanId {
        get {
            return VlanIdField;
        }
        set {
            VlanIdField = value;
            // Any assignment, null included, sets VlanIdSpecified to true.
            VlanIdSpecified = true;
        }
    }
}
}
