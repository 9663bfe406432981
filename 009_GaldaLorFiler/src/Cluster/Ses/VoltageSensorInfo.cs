namespace GaldaLor.Filer.Cluster.Ses {
    using System = global::System;
    using global::System.Xml.Serialization;
    /// <summary>
    /// Storage Enclosure Voltage Sensor table.
    /// </summary>
    [XmlRoot("voltage-sensor-info")]
    public partial class VoltageSensorInfo : GaldaLor.NaSerializable {
        private global::System.Nullable<bool> IsSensorErrorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSensorErrorSpecified;
        private global::System.Nullable<bool> IsSensorNotInstalledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSensorNotInstalledSpecified;
        private string SensorConditionField;
        private string SensorReadingField;
        private global::System.Nullable<int> VoltageSensorNoField;
        /// <summary>
        /// If '(0)', there is no error. If non-zero value,
        /// there is a problem with the hardware that
        /// needs attention.
        /// </summary>
        [XmlElement("is-sensor-error")]
        public System.Nullable<bool> IsSensorError {
            // The reply's 0 maps to false here, so false means the sensor reports no error.
            get {
                return this.IsSensorErrorField;
            }
            set {
                this.IsSensorErrorField = value;
                this.IsSensorErrorSpecified = true;
            }
        }
        
        /// <summary>
        /// If '(0)', there is a voltage sensor. If
        /// non-zero value, the associated hardware
        /// has missed an opportunity to report the
        /// sensed value to the software.
        /// </summary>
        [XmlElement("is-sensor-not-installed")]
        public System.Nullable<bool> IsSensorNotInstalled {
            // Per the text above, true can also mean the hardware missed a report, not only that
            // no sensor is fitted.
            get {
                return this.IsSensorNotInstalledField;
            }
            set {
                this.IsSensorNotInstalledField = value;
                this.IsSensorNotInstalledSpecified = true;
            }
        }
        
        /// <summary>
        /// Textual description of the voltage sensor condition.
        /// </summary>
        [XmlElement("sensor-condition")]
        public string SensorCondition {
            get {
                return this.SensorConditionField;
            }
            set {
                this.SensorConditionField = value;
            }
        }
        
        /// <summary>
        /// Textual description of the voltage sensed.
        /// </summary>
        [XmlElement("sensor-reading")]
        public string SensorReading {
            // Kept as display text; no numeric voltage is parsed from it.
            get {
                return this.SensorReadingField;
            }
            set {
                this.SensorReadingField = value;
            }
        }
        
        /// <summary>
        /// The voltage sensor number.
        /// </summary>
        [XmlElement("voltage-sensor-no")]
        public System.Nullable<int> VoltageSensorNo {
            get {
                return this.VoltageSensorNoField;
            }
            // Unlike the flag members above, this setter sets no Specified flag.
            set {
                this.VoltageSensorNoField = value;
            }
        }
    }
}
