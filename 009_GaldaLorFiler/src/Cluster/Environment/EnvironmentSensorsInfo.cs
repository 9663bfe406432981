/*
 * Models one environment-sensors-info element for XmlSerializer. Five numeric members are
 * Nullable<int>: the critical-high, critical-low, warning-high and warning-low thresholds and the
 * threshold sensor value. Each of these five has a private bool and a public XmlIgnore'd Specified
 * property that its setter raises. The seven string members describe the node, the sensor's name
 * and type, discrete and threshold states, a discrete value and units; they carry no flag and are
 * written when non-null. The class checks no ordering among the four thresholds and does not
 * compare the value with them.
 */
namespace GaldaLor.Filer.Cluster.Environment
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("environment-sensors-info")]
    public partial class EnvironmentSensorsInfo : global::GaldaLor.NaSerializable
    {
        /// <summary>
        /// Numeric thresholds are kept as int; the flag fields that follow each one record whether
        /// the value is to be serialized.
        /// </summary>
        private global::System.Nullable<int> CriticalHighThresholdField;

        /// <summary>
        /// Backing flag for CriticalHighThresholdSpecified. The FieldField suffix marks each flag
        /// field in this class.
        /// </summary>
        private bool CriticalHighThresholdFieldField;

        private global::System.Nullable<int> CriticalLowThresholdField;

        private bool CriticalLowThresholdFieldField;

        /// <summary>
        /// The discrete state and value are strings, independent of the numeric threshold members.
        /// </summary>
        private string DiscreteSensorStateField;

        private string DiscreteSensorValueField;

        private string NodeNameField;

        private string SensorNameField;

        private string SensorTypeField;

        private string ThresholdSensorStateField;

        private global::System.Nullable<int> ThresholdSensorValueField;

        private bool ThresholdSensorValueFieldField;

        private string ValueUnitsField;

        private global::System.Nullable<int> WarningHighThresholdField;

        private bool WarningHighThresholdFieldField;

        private global::System.Nullable<int> WarningLowThresholdField;

        private bool WarningLowThresholdFieldField;

        [System.Xml.Serialization.XmlElementAttribute("critical-high-threshold")]
        public global::System.Nullable<int> CriticalHighThreshold
        {
            get
            {
                return this.CriticalHighThresholdField;
            }
            set
            {
                this.CriticalHighThresholdField = value;
                // Setting the value, including null or zero, raises the flag. For example,
                // CriticalHighThreshold = 0 still writes critical-high-threshold as 0.
                this.CriticalHighThresholdSpecified = true;
            }
        }
        
        /// <summary>
        /// XmlSerializer writes critical-high-threshold only while this is true and sets it on
        /// reading the element. It is kept out of the XML by XmlIgnore.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CriticalHighThresholdSpecified
        {
            get
            {
                return this.CriticalHighThresholdFieldField;
            }
            set
            {
                this.CriticalHighThresholdFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("critical-low-threshold")]
        public global::System.Nullable<int> CriticalLowThreshold
        {
            get
            {
                return this.CriticalLowThresholdField;
            }
            set
            {
                this.CriticalLowThresholdField = value;
                // Same pattern as the high threshold; the low threshold has its own independent
                // flag.
                this.CriticalLowThresholdSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CriticalLowThresholdSpecified
        {
            get
            {
                return this.CriticalLowThresholdFieldField;
            }
            set
            {
                this.CriticalLowThresholdFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("discrete-sensor-state")]
        public string DiscreteSensorState
        {
            get
            {
                return this.DiscreteSensorStateField;
            }
            set
            {
                this.DiscreteSensorStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("discrete-sensor-value")]
        public string DiscreteSensorValue
        {
            get
            {
                return this.DiscreteSensorValueField;
            }
            set
            {
                this.DiscreteSensorValueField = value;
            }
        }
        
        /// <summary>
        /// Plain strings such as the node and sensor names are omitted when null and written as
        /// given otherwise.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName
        {
            get
            {
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sensor-name")]
        public string SensorName
        {
            get
            {
                return this.SensorNameField;
            }
            set
            {
                this.SensorNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sensor-type")]
        public string SensorType
        {
            get
            {
                return this.SensorTypeField;
            }
            set
            {
                this.SensorTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("threshold-sensor-state")]
        public string ThresholdSensorState
        {
            get
            {
                return this.ThresholdSensorStateField;
            }
            set
            {
                this.ThresholdSensorStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("threshold-sensor-value")]
        public global::System.Nullable<int> ThresholdSensorValue
        {
            get
            {
                return this.ThresholdSensorValueField;
            }
            set
            {
                this.ThresholdSensorValueField = value;
                // The sensor reading follows the same rule, so a zero reading is still serialized
                // once it has been assigned.
                this.ThresholdSensorValueSpecified = true;
            }
        }
        
        /// <summary>
        /// Clearing this omits threshold-sensor-value even when a value is stored.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdSensorValueSpecified
        {
            get
            {
                return this.ThresholdSensorValueFieldField;
            }
            set
            {
                this.ThresholdSensorValueFieldField = value;
            }
        }
        
        /// <summary>
        /// Units for the sensor value, kept as text; no conversion is done here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("value-units")]
        public string ValueUnits
        {
            get
            {
                return this.ValueUnitsField;
            }
            set
            {
                this.ValueUnitsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("warning-high-threshold")]
        public global::System.Nullable<int> WarningHighThreshold
        {
            get
            {
                return this.WarningHighThresholdField;
            }
            set
            {
                this.WarningHighThresholdField = value;
                // Warning thresholds use the same Nullable<int>-plus-flag scheme as the critical
                // ones.
                this.WarningHighThresholdSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WarningHighThresholdSpecified
        {
            get
            {
                return this.WarningHighThresholdFieldField;
            }
            set
            {
                this.WarningHighThresholdFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("warning-low-threshold")]
        public global::System.Nullable<int> WarningLowThreshold
        {
            get
            {
                return this.WarningLowThresholdField;
            }
            set
            {
                this.WarningLowThresholdField = value;
                // The last of the five flagged numbers; any assignment marks it for output.
                this.WarningLowThresholdSpecified = true;
            }
        }
        
        /// <summary>
        /// Resetting to false after reading or setting drops warning-low-threshold from any later
        /// serialization.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WarningLowThresholdSpecified
        {
            get
            {
                return this.WarningLowThresholdFieldField;
            }
            set
            {
                this.WarningLowThresholdFieldField = value;
            }
        }
    }
}
