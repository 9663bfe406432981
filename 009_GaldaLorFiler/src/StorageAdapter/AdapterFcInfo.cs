/*
 * Holds the fields of one adapter-fc-info XML element as a plain property bag that XmlSerializer
 * fills when reading and walks when writing, with no logic beyond storing values. Each property
 * only reads or writes its private backing field. Nested data such as the BAR entries and the sff
 * and sfp blocks are kept as references to other serializable types. Five of the nullable value
 * properties (cache line size, host loop id, host port id, PCI 64-bit flag and SRAM parity flag)
 * pair with a public Specified flag that their setter raises; the other nullable values have no
 * such flag.
 */
namespace GaldaLor.Filer.StorageAdapter {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// FC Info on an adapter which contains FC target port.
    /// </summary>
    [XmlRoot("adapter-fc-info")]
    public partial class AdapterFcInfo : NaSerializable {
        /// <summary>
        /// Array of BAR entries, written as an adapter-bar wrapper around one adapter-bar-info
        /// element per entry; a null array leaves the wrapper out, while an empty array gives an
        /// empty wrapper.
        /// </summary>
        private AdapterBarInfo[] AdapterBarField;
        private string AdapterModelField;
        private AdapterSffInfo AdapterSffInfoField;
        private AdapterSfpInfo AdapterSfpInfoField;
        private int? CacheLineSzField;
        /// <summary>
        /// XmlSerializer treats a public bool named after a member plus Specified as the switch for
        /// writing that member, and sets it when the element is read; XmlIgnore keeps the flag
        /// itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CacheLineSzSpecified;
        /// <summary>
        /// FcLinkRate, FcPacketSize and the IsEnabled, IsExtGbic, IsInUse and IsRedundant flags
        /// have no Specified companion, so nothing in this class records whether they were
        /// assigned.
        /// </summary>
        private int? FcLinkRateField;
        private string FcNodeNameField;
        private long? FcPacketSizeField;
        private string FcPortNameField;
        private string FirmwareRevField;
        private string HardwareRevField;
        private int? HostLoopIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HostLoopIdSpecified;
        private int? HostPortIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HostPortIdSpecified;
        private bool? IsEnabledField;
        private bool? IsExtGbicField;
        private bool? IsInUseField;
        private bool? IsPci64CapableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPci64CapableSpecified;
        private bool? IsRedundantField;
        private bool? IsSramParityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSramParitySpecified;
        private string PreloadTableRevField;
        
        /// <summary>
        /// Number of BARs installed.
        /// </summary>
        [XmlArray("adapter-bar")]
        [XmlArrayItem("adapter-bar-info")]
        public AdapterBarInfo[] AdapterBar {
            get {
                // Returns the stored array itself rather than a copy, so changes a caller makes to
                // its elements show up in this object.
                return this.AdapterBarField;
            }
            set {
                this.AdapterBarField = value;
            }
        }
        
        /// <summary>
        /// Model of adapter.
        /// </summary>
        [XmlElement("adapter-model", IsNullable=false)]
        public string AdapterModel {
            get {
                return this.AdapterModelField;
            }
            set {
                this.AdapterModelField = value;
            }
        }
        
        /// <summary>
        /// Adapter sff info.
        /// </summary>
        [XmlElement("adapter-sff-info")]
        public AdapterSffInfo AdapterSffInfo {
            get {
                return this.AdapterSffInfoField;
            }
            set {
                // Stores the nested adapter-sff-info object by reference; a null value writes no
                // element.
                this.AdapterSffInfoField = value;
            }
        }
        
        /// <summary>
        /// Adapter sfp info.
        /// </summary>
        [XmlElement("adapter-sfp-info")]
        public AdapterSfpInfo AdapterSfpInfo {
            get {
                return this.AdapterSfpInfoField;
            }
            set {
                this.AdapterSfpInfoField = value;
            }
        }
        
        /// <summary>
        /// Cache line size.
        /// </summary>
        [XmlElement("cache-line-sz")]
        public int? CacheLineSz {
            get {
                return this.CacheLineSzField;
            }
            set {
                this.CacheLineSzField = value;
                // Raising the flag here means any assignment, including null, marks CacheLineSz as
                // present; nothing in this class sets the flag back to false, so a caller must
                // clear CacheLineSzSpecified directly to drop the element.
                this.CacheLineSzSpecified = true;
            }
        }
        
        /// <summary>
        /// Link speed.
        /// </summary>
        [XmlElement("fc-link-rate")]
        public int? FcLinkRate {
            get {
                return this.FcLinkRateField;
            }
            set {
                // Unlike CacheLineSz, assigning the link rate touches no flag.
                this.FcLinkRateField = value;
            }
        }
        
        /// <summary>
        /// World wide node name of this adapter (unspecified for single port
        /// adapters).
        /// </summary>
        [XmlElement("fc-node-name", IsNullable=false)]
        public string FcNodeName {
            get {
                // Because IsNullable is false, a null node name is left out of the XML instead of
                // being written as a nil element.
                return this.FcNodeNameField;
            }
            set {
                this.FcNodeNameField = value;
            }
        }
        
        /// <summary>
        /// Packet size.
        /// </summary>
        [XmlElement("fc-packet-size")]
        public long? FcPacketSize {
            get {
                return this.FcPacketSizeField;
            }
            set {
                // Kept as long? rather than int?, so packet sizes beyond the int range still fit
                // when deserialized.
                this.FcPacketSizeField = value;
            }
        }
        
        /// <summary>
        /// World wide port name of this adapter.
        /// </summary>
        [XmlElement("fc-port-name", IsNullable=false)]
        public string FcPortName {
            get {
                return this.FcPortNameField;
            }
            set {
                this.FcPortNameField = value;
            }
        }
        
        /// <summary>
        /// Firmware revision number.
        /// </summary>
        [XmlElement("firmware-rev", IsNullable=false)]
        public string FirmwareRev {
            get {
                return this.FirmwareRevField;
            }
            set {
                this.FirmwareRevField = value;
            }
        }
        
        /// <summary>
        /// Hardware revision number.
        /// </summary>
        [XmlElement("hardware-rev", IsNullable=false)]
        public string HardwareRev {
            get {
                return this.HardwareRevField;
            }
            set {
                this.HardwareRevField = value;
            }
        }
        
        /// <summary>
        /// The top level loop ID.
        /// </summary>
        [XmlElement("host-loop-id")]
        public int? HostLoopId {
            get {
                return this.HostLoopIdField;
            }
            set {
                this.HostLoopIdField = value;
                // Same pattern as CacheLineSz: every assignment raises HostLoopIdSpecified, even
                // when the value is null.
                this.HostLoopIdSpecified = true;
            }
        }
        
        /// <summary>
        /// The local port ID.
        /// </summary>
        [XmlElement("host-port-id")]
        public int? HostPortId {
            get {
                return this.HostPortIdField;
            }
            set {
                this.HostPortIdField = value;
                this.HostPortIdSpecified = true;
            }
        }
        
        /// <summary>
        /// True if the adapter is configured on.
        /// </summary>
        [XmlElement("is-enabled")]
        public bool? IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                this.IsEnabledField = value;
            }
        }
        
        /// <summary>
        /// True if external gbic cable (implies fc copper).
        /// </summary>
        [XmlElement("is-ext-gbic")]
        public bool? IsExtGbic {
            get {
                return this.IsExtGbicField;
            }
            set {
                this.IsExtGbicField = value;
            }
        }
        
        /// <summary>
        /// True if adapter is servicing a target device.
        /// </summary>
        [XmlElement("is-in-use")]
        public bool? IsInUse {
            get {
                return this.IsInUseField;
            }
            set {
                this.IsInUseField = value;
            }
        }
        
        /// <summary>
        /// True if adapter is 64-bit capable.
        /// </summary>
        [XmlElement("is-pci-64-capable")]
        public bool? IsPci64Capable {
            get {
                return this.IsPci64CapableField;
            }
            set {
                this.IsPci64CapableField = value;
                // Every assignment raises IsPci64CapableSpecified, so setting false still marks
                // the flag as present and it is written.
                this.IsPci64CapableSpecified = true;
            }
        }
        
        /// <summary>
        /// True if service requires an even number of interfaces (ft, vtic).
        /// </summary>
        [XmlElement("is-redundant")]
        public bool? IsRedundant {
            get {
                return this.IsRedundantField;
            }
            set {
                this.IsRedundantField = value;
            }
        }
        
        /// <summary>
        /// True if using cache/parity.
        /// </summary>
        [XmlElement("is-sram-parity")]
        public bool? IsSramParity {
            get {
                return this.IsSramParityField;
            }
            set {
                this.IsSramParityField = value;
                // Every assignment raises IsSramParitySpecified, matching the other flagged
                // members.
                this.IsSramParitySpecified = true;
            }
        }
        
        /// <summary>
        /// Pre-load table revision number.
        /// </summary>
        [XmlElement("preload-table-rev", IsNullable=false)]
        public string PreloadTableRev {
            get {
                return this.PreloadTableRevField;
            }
            set {
                // Like the other string members, a null value leaves preload-table-rev out of the
                // output because IsNullable is false.
                this.PreloadTableRevField = value;
            }
        }
    }
}
