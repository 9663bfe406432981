/*
 * Maps an fcp-config-adapter-info element describing one adapter into 32 properties for
 * XmlSerializer: 18 strings, ten nullable longs and four nullable bools. Each nullable long and
 * bool is paired with an XmlIgnore'd Specified flag that its setter raises. XmlSerializer's
 * Specified convention omits the element while that flag is false, whereas the strings have no
 * flag and are omitted only when null. The setters also run during deserialization, so a flag is
 * raised whenever its element arrives in a reply. A caller can therefore tell a missing value from
 * one that was sent. The class holds data only and performs no checks.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Fcp {
    [XmlRoot("fcp-config-adapter-info")]
    public partial class FcpConfigAdapterInfo : NaSerializable {
        private string AdapterField;
        private string AdapterTypeField;
        private long? CacheLineSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CacheLineSizeSpecified;
        /// <summary>
        /// connection-established is a string, not a bool like fabric-established, so its text
        /// passes through without conversion.
        /// </summary>
        private string ConnectionEstablishedField;
        /// <summary>
        /// Two link rates are kept apart: data-link-rate here and physical-data-link-rate further
        /// down, each with its own flag.
        /// </summary>
        private long? DataLinkRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DataLinkRateSpecified;
        /// <summary>
        /// ErrorMsg has no flag; a null message means the element was absent or never set.
        /// </summary>
        private string ErrorMsgField;
        private bool? ExternalGbicEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExternalGbicEnabledSpecified;
        private bool? FabricEstablishedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FabricEstablishedSpecified;
        /// <summary>
        /// The firmware, hardware, mpi-firmware and phy-firmware revisions and preload-table-rev
        /// are all kept as text, with no parsing.
        /// </summary>
        private string FirmwareRevField;
        private string HardwareRevField;
        private string InfoNameField;
        /// <summary>
        /// Because the type is long?, a reply value of 0 arrives as 0 with the flag raised, while a
        /// missing element leaves null and the flag false.
        /// </summary>
        private long? LoopIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LoopIdSpecified;
        private string MediaTypeField;
        private string MpiFirmwareRevField;
        private string NodeNameField;
        private long? PacketSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PacketSizeSpecified;
        private string PartnerAdapterField;
        private long? PciBusWidthField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PciBusWidthSpecified;
        private long? PciClockSpeedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PciClockSpeedSpecified;
        private string PhyFirmwareRevField;
        private long? PhysicalDataLinkRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalDataLinkRateSpecified;
        private string PhysicalLinkStateField;
        private long? PortAddressField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortAddressSpecified;
        private long? PortIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortIdSpecified;
        private string PortNameField;
        private string PreloadTableRevField;
        /// <summary>
        /// Speed is text even though DataLinkRate and PhysicalDataLinkRate are numbers, and none of
        /// the three is converted into another here.
        /// </summary>
        private string SpeedField;
        private bool? SramParityEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SramParityEnabledSpecified;
        private bool? StandbyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StandbySpecified;
        /// <summary>
        /// State and PhysicalLinkState are separate strings read from separate elements.
        /// </summary>
        private string StateField;
        private string SwitchPortField;
        private long? VlanIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VlanIdSpecified;
        /// <summary>
        /// The element names in the XmlElement attributes, not the property names, decide which XML
        /// is matched; for example, adapter-type maps to AdapterType.
        /// </summary>
        [XmlElement("adapter")]
        public string Adapter {
            get {
                return this.AdapterField;
            }
            set {
                this.AdapterField = value;
            }
        }

        [XmlElement("adapter-type")]
        public string AdapterType {
            get {
                return this.AdapterTypeField;
            }
            set {
                this.AdapterTypeField = value;
            }
        }

        [XmlElement("cache-line-size")]
        public long? CacheLineSize {
            get {
                return this.CacheLineSizeField;
            }
            set {
                this.CacheLineSizeField = value;
                // Raising the flag here ties presence to assignment. Setting CacheLineSize to 64
                // makes XmlSerializer write <cache-line-size>64</cache-line-size>, while leaving
                // it unset writes nothing.
                this.CacheLineSizeSpecified = true;
            }
        }

        [XmlElement("connection-established")]
        public string ConnectionEstablished {
            get {
                return this.ConnectionEstablishedField;
            }
            set {
                this.ConnectionEstablishedField = value;
            }
        }

        [XmlElement("data-link-rate")]
        public long? DataLinkRate {
            get {
                return this.DataLinkRateField;
            }
            set {
                this.DataLinkRateField = value;
                // Assigning null still raises DataLinkRateSpecified, so the flag records that a
                // set happened, not that a value exists.
                this.DataLinkRateSpecified = true;
            }
        }

        [XmlElement("error-msg")]
        public string ErrorMsg {
            get {
                return this.ErrorMsgField;
            }
            set {
                this.ErrorMsgField = value;
            }
        }

        [XmlElement("external-gbic-enabled")]
        public bool? ExternalGbicEnabled {
            get {
                return this.ExternalGbicEnabledField;
            }
            set {
                this.ExternalGbicEnabledField = value;
                // Assigning false raises the flag and sends
                // <external-gbic-enabled>false</external-gbic-enabled>; only an untouched property
                // is left out.
                this.ExternalGbicEnabledSpecified = true;
            }
        }

        [XmlElement("fabric-established")]
        public bool? FabricEstablished {
            get {
                return this.FabricEstablishedField;
            }
            set {
                this.FabricEstablishedField = value;
                // FabricEstablished follows the same rule. Check FabricEstablishedSpecified before
                // reading the value when false and absent must be told apart.
                this.FabricEstablishedSpecified = true;
            }
        }

        [XmlElement("firmware-rev")]
        public string FirmwareRev {
            get {
                return this.FirmwareRevField;
            }
            set {
                this.FirmwareRevField = value;
            }
        }

        [XmlElement("hardware-rev")]
        public string HardwareRev {
            get {
                return this.HardwareRevField;
            }
            set {
                this.HardwareRevField = value;
            }
        }

        [XmlElement("info-name")]
        public string InfoName {
            get {
                return this.InfoNameField;
            }
            set {
                this.InfoNameField = value;
            }
        }

        [XmlElement("loop-id")]
        public long? LoopId {
            get {
                return this.LoopIdField;
            }
            set {
                this.LoopIdField = value;
                // Nothing in this class clears the loop-id flag, so once raised it stays raised
                // for the life of the instance.
                this.LoopIdSpecified = true;
            }
        }

        [XmlElement("media-type")]
        public string MediaType {
            get {
                return this.MediaTypeField;
            }
            set {
                this.MediaTypeField = value;
            }
        }

        [XmlElement("mpi-firmware-rev")]
        public string MpiFirmwareRev {
            get {
                return this.MpiFirmwareRevField;
            }
            set {
                this.MpiFirmwareRevField = value;
            }
        }

        [XmlElement("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }

        [XmlElement("packet-size")]
        public long? PacketSize {
            get {
                return this.PacketSizeField;
            }
            set {
                this.PacketSizeField = value;
                // A packet-size value outside the range of long makes deserialization throw rather
                // than wrap around.
                this.PacketSizeSpecified = true;
            }
        }

        [XmlElement("partner-adapter")]
        public string PartnerAdapter {
            get {
                return this.PartnerAdapterField;
            }
            set {
                this.PartnerAdapterField = value;
            }
        }

        [XmlElement("pci-bus-width")]
        public long? PciBusWidth {
            get {
                return this.PciBusWidthField;
            }
            set {
                this.PciBusWidthField = value;
                // PciBusWidth and PciClockSpeed are stored exactly as sent, with no unit
                // conversion applied here.
                this.PciBusWidthSpecified = true;
            }
        }

        [XmlElement("pci-clock-speed")]
        public long? PciClockSpeed {
            get {
                return this.PciClockSpeedField;
            }
            set {
                this.PciClockSpeedField = value;
                this.PciClockSpeedSpecified = true;
            }
        }

        [XmlElement("phy-firmware-rev")]
        public string PhyFirmwareRev {
            get {
                return this.PhyFirmwareRevField;
            }
            set {
                this.PhyFirmwareRevField = value;
            }
        }

        [XmlElement("physical-data-link-rate")]
        public long? PhysicalDataLinkRate {
            get {
                return this.PhysicalDataLinkRateField;
            }
            set {
                this.PhysicalDataLinkRateField = value;
                // This flag is independent of DataLinkRateSpecified; setting one rate does not
                // mark the other.
                this.PhysicalDataLinkRateSpecified = true;
            }
        }

        [XmlElement("physical-link-state")]
        public string PhysicalLinkState {
            get {
                return this.PhysicalLinkStateField;
            }
            set {
                this.PhysicalLinkStateField = value;
            }
        }

        [XmlElement("port-address")]
        public long? PortAddress {
            get {
                return this.PortAddressField;
            }
            set {
                this.PortAddressField = value;
                // PortAddress and PortId each keep their own flag, so one can be sent without the
                // other.
                this.PortAddressSpecified = true;
            }
        }

        [XmlElement("port-id")]
        public long? PortId {
            get {
                return this.PortIdField;
            }
            set {
                this.PortIdField = value;
                this.PortIdSpecified = true;
            }
        }

        [XmlElement("port-name")]
        public string PortName {
            get {
                return this.PortNameField;
            }
            set {
                this.PortNameField = value;
            }
        }

        [XmlElement("preload-table-rev")]
        public string PreloadTableRev {
            get {
                return this.PreloadTableRevField;
            }
            set {
                this.PreloadTableRevField = value;
            }
        }

        [XmlElement("speed")]
        public string Speed {
            get {
                return this.SpeedField;
            }
            set {
                this.SpeedField = value;
            }
        }

        [XmlElement("sram-parity-enabled")]
        public bool? SramParityEnabled {
            get {
                return this.SramParityEnabledField;
            }
            set {
                this.SramParityEnabledField = value;
                this.SramParityEnabledSpecified = true;
            }
        }

        [XmlElement("standby")]
        public bool? Standby {
            get {
                return this.StandbyField;
            }
            set {
                this.StandbyField = value;
                // Standby's flag, like every flag here, is a public field, so callers can also set
                // or clear it directly without going through the property.
                this.StandbySpecified = true;
            }
        }

        [XmlElement("state")]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }

        [XmlElement("switch-port")]
        public string SwitchPort {
            get {
                return this.SwitchPortField;
            }
            set {
                this.SwitchPortField = value;
            }
        }

        [XmlElement("vlan-id")]
        public long? VlanId {
            get {
                return this.VlanIdField;
            }
            set {
                this.VlanIdField = value;
                // XmlSerializer finds each flag by the name of its property plus Specified, here
                // VlanIdSpecified. Renaming either the property or the flag breaks the pairing.
                this.VlanIdSpecified = true;
            }
        }
    }
}
