using System.Xml.Serialization;

namespace GaldaLor.Filer.Ses {
    [XmlRoot("power-supply-info")]
    public partial class PowerSupplyInfo : NaSerializable {
        private bool? IsAutoPowerResetEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutoPowerResetEnabledSpecified;
        private bool? IsPowerResetCapableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPowerResetCapableSpecified;
        private int? PowerSupplyElementNumberField;
        private string PowerSupplyFirmwareRevisionField;
        private bool? PowerSupplyIsErrorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PowerSupplyIsErrorSpecified;
        private bool? PowerSupplyIsNotInstalledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PowerSupplyIsNotInstalledSpecified;
        private string PowerSupplyPartNoField;
        private string PowerSupplySerialNoField;
        private int? PowerSupplySwapCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PowerSupplySwapCountSpecified;
        private string PowerSupplyTypeField;
        /// <summary>
        /// The flag and swap-count setters raise a Specified flag, which XmlSerializer checks
        /// before writing the element. A value read from a reply also passes through the setter, so
        /// it is written back if this object is serialized again.
        /// </summary>
        [XmlElement("is-auto-power-reset-enabled")]
        public bool? IsAutoPowerResetEnabled {
            get {
                return IsAutoPowerResetEnabledField;
            }
            set {
                IsAutoPowerResetEnabledField = value;
                IsAutoPowerResetEnabledSpecified = true;
            }
        }
        [XmlElement("is-power-reset-capable")]
        public bool? IsPowerResetCapable {
            get {
                return IsPowerResetCapableField;
            }
            set {
                IsPowerResetCapableField = value;
                IsPowerResetCapableSpecified = true;
            }
        }
        [XmlElement("power-supply-element-number")]
        public int? PowerSupplyElementNumber {
            get {
                return PowerSupplyElementNumberField;
            }
            set {
                PowerSupplyElementNumberField = value;
            }
        }
        /// <summary>
        /// The text fields set no flag, and a null string is simply left out when written.
        /// </summary>
        [XmlElement("power-supply-firmware-revision")]
        public string PowerSupplyFirmwareRevision {
            get {
                return PowerSupplyFirmwareRevisionField;
            }
            set {
                PowerSupplyFirmwareRevisionField = value;
            }
        }
        /// <summary>
        /// Error and not-installed are separate nullable flags. A null means the element was
        /// absent, not false.
        /// </summary>
        [XmlElement("power-supply-is-error")]
        public bool? PowerSupplyIsError {
            get {
                return PowerSupplyIsErrorField;
            }
            set {
                PowerSupplyIsErrorField = value;
                PowerSupplyIsErrorSpecified = true;
            }
        }
        [XmlElement("power-supply-is-not-installed")]
        public bool? PowerSupplyIsNotInstalled {
            get {
                return PowerSupplyIsNotInstalledField;
            }
            set {
                PowerSupplyIsNotInstalledField = value;
                PowerSupplyIsNotInstalledSpecified = true;
            }
        }
        [XmlElement("power-supply-part-no")]
        public string PowerSupplyPartNo {
            get {
                return PowerSupplyPartNoField;
            }
            set {
                PowerSupplyPartNoField = value;
            }
        }
        [XmlElement("power-supply-serial-no")]
        public string PowerSupplySerialNo {
            get {
                return PowerSupplySerialNoField;
            }
            set {
                PowerSupplySerialNoField = value;
            }
        }
        /// <summary>
        /// Swap count as int?. It is null when the reply omits it, which is distinct from zero
        /// swaps.
        /// </summary>
        [XmlElement("power-supply-swap-count")]
        public int? PowerSupplySwapCount {
            get {
                return PowerSupplySwapCountField;
            }
            set {
                PowerSupplySwapCountField = value;
                PowerSupplySwapCountSpecified = true;
            }
        }
        [XmlElement("power-supply-type")]
        public string PowerSupplyType {
            get {
                return PowerSupplyTypeField;
            }
            set {
                PowerSupplyTypeField = value;
            }
        }
    }
}
