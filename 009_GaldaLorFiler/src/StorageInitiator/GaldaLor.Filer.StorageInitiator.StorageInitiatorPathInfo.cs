/*
 * Describes one initiator-to-target path, with rate, IOPS and LUN-count figures kept at three
 * levels: initiator, path and target. XmlSerializer fills it from a storage-initiator-path-info
 * element, matching each child element to one property by the name in its attribute. No property
 * reads from or computes another. Rates, IOPS and LUN counts use nullable decimal, link errors and
 * quality use nullable long, and names and ports are plain strings. Only vmdisk-device-id has a
 * Specified flag, which decides whether that element is written on output.
 */
namespace GaldaLor.Filer.StorageInitiator {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRoot("storage-initiator-path-info")]
    public partial class StorageInitiatorPathInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Each getter returns its field unchanged, so a value read from XML comes back exactly as
        /// parsed.
        /// </summary>
        private string ArrayNameField;
        private string DeviceTypeField;
        /// <summary>
        /// The initiator, path and target groups repeat the same three measures. Nothing here sums
        /// or compares them, so a path figure need not match the initiator or target figure.
        /// </summary>
        private global::System.Nullable<decimal> InitiatorIoKbpsField;
        private global::System.Nullable<decimal> InitiatorIopsField;
        /// <summary>
        /// LUN-in-use counts are typed decimal rather than int, so a fractional value in the reply
        /// parses instead of failing. Null means the element was absent.
        /// </summary>
        private global::System.Nullable<decimal> InitiatorLunInUseCountField;
        private string InitiatorPortField;
        /// <summary>
        /// Port speed is kept as text and is never parsed into a number.
        /// </summary>
        private string InitiatorPortSpeedField;
        private string InitiatorSideSwitchPortField;
        private string NodeField;
        private global::System.Nullable<decimal> PathIoKbpsField;
        private global::System.Nullable<decimal> PathIopsField;
        /// <summary>
        /// Link errors and path quality are 64-bit whole numbers. A reply value with a fraction, or
        /// one beyond long's range, makes deserialization throw.
        /// </summary>
        private global::System.Nullable<long> PathLinkErrorsField;
        private global::System.Nullable<decimal> PathLunInUseCountField;
        private global::System.Nullable<long> PathQualityField;
        private global::System.Nullable<decimal> TargetIoKbpsField;
        private global::System.Nullable<decimal> TargetIopsField;
        private global::System.Nullable<decimal> TargetLunInUseCountField;
        private string TargetSideSwitchPortField;
        private string TargetWwpnField;
        /// <summary>
        /// Tpgn is parsed as a decimal like the rate fields, and its value is not checked against
        /// any range.
        /// </summary>
        private global::System.Nullable<decimal> TpgnField;
        /// <summary>
        /// Backing field for VmdiskDeviceId. It is null before any assignment and stays null when
        /// the element is missing, because the setter is then never called.
        /// </summary>
        private global::System.Nullable<long> VmdiskDeviceIdField;
        /// <summary>
        /// XmlSerializer uses this public flag to decide whether vmdisk-device-id is written, and
        /// sets it true when it reads the element. XmlIgnore keeps the flag itself out of the XML.
        /// It starts false, so a new object omits the element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmdiskDeviceIdSpecified;
        
        
        [System.Xml.Serialization.XmlElement("array-name")]
        public string ArrayName {
            get {
                return this.ArrayNameField;
            }
            set {
                this.ArrayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("device-type")]
        public string DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                this.DeviceTypeField = value;
            }
        }
        
        /// <summary>
        /// Example: an initiator-io-kbps element holding 1250.5 yields exactly 1250.5, since
        /// decimal keeps the written digits without binary rounding.
        /// </summary>
        [System.Xml.Serialization.XmlElement("initiator-io-kbps")]
        public System.Nullable<decimal> InitiatorIoKbps {
            get {
                return this.InitiatorIoKbpsField;
            }
            set {
                this.InitiatorIoKbpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("initiator-iops")]
        public System.Nullable<decimal> InitiatorIops {
            get {
                return this.InitiatorIopsField;
            }
            set {
                this.InitiatorIopsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("initiator-lun-in-use-count")]
        public System.Nullable<decimal> InitiatorLunInUseCount {
            get {
                return this.InitiatorLunInUseCountField;
            }
            set {
                this.InitiatorLunInUseCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("initiator-port")]
        public string InitiatorPort {
            get {
                return this.InitiatorPortField;
            }
            set {
                this.InitiatorPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("initiator-port-speed")]
        public string InitiatorPortSpeed {
            get {
                return this.InitiatorPortSpeedField;
            }
            set {
                this.InitiatorPortSpeedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("initiator-side-switch-port")]
        public string InitiatorSideSwitchPort {
            get {
                return this.InitiatorSideSwitchPortField;
            }
            set {
                this.InitiatorSideSwitchPortField = value;
            }
        }
        
        /// <summary>
        /// The node name is free text; nothing here links it to ArrayName or to the port fields.
        /// </summary>
        [System.Xml.Serialization.XmlElement("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("path-io-kbps")]
        public System.Nullable<decimal> PathIoKbps {
            get {
                return this.PathIoKbpsField;
            }
            set {
                this.PathIoKbpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("path-iops")]
        public System.Nullable<decimal> PathIops {
            get {
                return this.PathIopsField;
            }
            set {
                this.PathIopsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("path-link-errors")]
        public System.Nullable<long> PathLinkErrors {
            get {
                return this.PathLinkErrorsField;
            }
            set {
                this.PathLinkErrorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("path-lun-in-use-count")]
        public System.Nullable<decimal> PathLunInUseCount {
            get {
                return this.PathLunInUseCountField;
            }
            set {
                this.PathLunInUseCountField = value;
            }
        }
        
        /// <summary>
        /// Path quality is stored as sent. This class sets no range for it and gives no meaning to
        /// particular values.
        /// </summary>
        [System.Xml.Serialization.XmlElement("path-quality")]
        public System.Nullable<long> PathQuality {
            get {
                return this.PathQualityField;
            }
            set {
                this.PathQualityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("target-io-kbps")]
        public System.Nullable<decimal> TargetIoKbps {
            get {
                return this.TargetIoKbpsField;
            }
            set {
                this.TargetIoKbpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("target-iops")]
        public System.Nullable<decimal> TargetIops {
            get {
                return this.TargetIopsField;
            }
            set {
                this.TargetIopsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("target-lun-in-use-count")]
        public System.Nullable<decimal> TargetLunInUseCount {
            get {
                return this.TargetLunInUseCountField;
            }
            set {
                this.TargetLunInUseCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("target-side-switch-port")]
        public string TargetSideSwitchPort {
            get {
                return this.TargetSideSwitchPortField;
            }
            set {
                this.TargetSideSwitchPortField = value;
            }
        }
        
        /// <summary>
        /// Kept as a string in whatever format the reply uses, with no normalizing of case or
        /// separators.
        /// </summary>
        [System.Xml.Serialization.XmlElement("target-wwpn")]
        public string TargetWwpn {
            get {
                return this.TargetWwpnField;
            }
            set {
                this.TargetWwpnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("tpgn")]
        public System.Nullable<decimal> Tpgn {
            get {
                return this.TpgnField;
            }
            set {
                this.TpgnField = value;
            }
        }
        
        /// <summary>
        /// Setting this property, even to null, also sets VmdiskDeviceIdSpecified. To stop writing
        /// the element again, set that flag back to false after the assignment.
        /// </summary>
        [System.Xml.Serialization.XmlElement("vmdisk-device-id")]
        public System.Nullable<long> VmdiskDeviceId {
            get {
                return this.VmdiskDeviceIdField;
            }
            set {
                this.VmdiskDeviceIdField = value;
                // Raising the flag inside the setter marks the value as present without any
                // separate call by the caller.
                this.VmdiskDeviceIdSpecified = true;
            }
        }
    }
}
