namespace GaldaLor.Filer.Cluster.StorageShelf {
    using global::System;
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System.ComponentModel;
    using global::System.Collections.Generic;
    using global::System.Xml;
    using GaldaLor;
    
    
    /// <summary>
    ///Information about storage shelf temperature sensors.
    ///</summary>
    [XmlRoot("storage-shelf-temperature-sensor-info")]
    public partial class StorageShelfTemperatureSensorInfo : NaSerializable {
        private string HighCriticalThresholdField;
        private string HighWarningThresholdField;
        private bool? TempIsAmbientField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempIsAmbientSpecified;
        private string TempLowCriticalThresholdField;
        private string TempLowWarningThresholdField;
        private string TempSensOpStatusField;
        private string TempSensorIdField;
        private string TempSensorReadingField;
        /// <summary>
        ///Upper temperature critical threshold for the sensor in Celcius.
        ///</summary>
        [XmlElement("high-critical-threshold")]
        public string HighCriticalThreshold {
            // Thresholds and readings arrive as strings, not numbers. Parse them before comparing,
            // because string order puts "9" after "10".
            get {
                return this.HighCriticalThresholdField;
            }
            set {
                this.HighCriticalThresholdField = value;
            }
        }
        
        /// <summary>
        ///Upper temperature warning threshold for the sensor in Celcius.
        ///</summary>
        [XmlElement("high-warning-threshold")]
        public string HighWarningThreshold {
            // This is also a string. Compare it as a number only after parsing, as with
            // HighCriticalThreshold.
            get {
                return this.HighWarningThresholdField;
            }
            set {
                this.HighWarningThresholdField = value;
            }
        }
        
        /// <summary>
        ///Indicates whether the sensor is monitoring temperature of the air around the unit, or internal to the unit. true indicates that the 
        ///sensor is monitoring the ambient temperature; false indicates it is monitoring the internal temperature.
        ///</summary>
        [XmlElement("temp-is-ambient")]
        public bool? TempIsAmbient {
            // True means ambient and false means internal. Null means the reply did not say.
            get {
                return this.TempIsAmbientField;
            }
            set {
                this.TempIsAmbientField = value;
                // Setting this also marks temp-is-ambient as specified.
                this.TempIsAmbientSpecified = true;
            }
        }
        
        /// <summary>
        ///Specifies the lower temperature critical threshold for the sensor in Celcius.
        ///</summary>
        [XmlElement("temp-low-critical-threshold")]
        public string TempLowCriticalThreshold {
            // The low-side names carry a temp- prefix and the high-side names do not. Each must
            // match its element name exactly.
            get {
                return this.TempLowCriticalThresholdField;
            }
            set {
                this.TempLowCriticalThresholdField = value;
            }
        }
        
        /// <summary>
        ///Lower temperature warning threshold for the sensor in Celcius.
        ///</summary>
        [XmlElement("temp-low-warning-threshold")]
        public string TempLowWarningThreshold {
            get {
                return this.TempLowWarningThresholdField;
            }
            set {
                this.TempLowWarningThresholdField = value;
            }
        }
        
        /// <summary>
        ///Operational status of temperature sensor.
        ///</summary>
        [XmlElement("temp-sens-op-status")]
        public string TempSensOpStatus {
            get {
                return this.TempSensOpStatusField;
            }
            set {
                this.TempSensOpStatusField = value;
            }
        }
        
        /// <summary>
        ///Specifies the unambiguous unique id for the temperature sensor in device.
        ///</summary>
        [XmlElement("temp-sensor-id")]
        public string TempSensorId {
            get {
                return this.TempSensorIdField;
            }
            set {
                this.TempSensorIdField = value;
            }
        }
        
        /// <summary>
        ///Specifies the value of temperature obtained by temperature sensor.
        ///</summary>
        [XmlElement("temp-sensor-reading")]
        public string TempSensorReading {
            // This is text like the thresholds. A reading of "45" is checked against a high
            // warning of "40" only after both are parsed.
            get {
                return this.TempSensorReadingField;
            }
            set {
                this.TempSensorReadingField = value;
            }
        }
    }
}
