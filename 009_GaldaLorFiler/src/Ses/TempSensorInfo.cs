/*
 * Maps one temp-sensor-info XML element for XmlSerializer: a condition string, a sensor element
 * number, the current reading, four thresholds and three status flags. Eight of the ten properties
 * are paired with a public Specified flag that their setter raises, so XmlSerializer writes those
 * elements only after they are assigned or read. All values are stored as given, with no range or
 * ordering checks between the thresholds.
 */
namespace GaldaLor.Filer.Ses
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Provides information about a temperature sensor for its associated shelf. (type vdm_temp_sensor_info)
    ///<para>Element List: </para><list type="bullet">
    /// <item>string temp_sensor_current_condition</item>
    /// <item>int temp_sensor_current_temperature</item>
    /// <item>int temp_sensor_element_no</item>
    /// <item>int temp_sensor_hi_critical</item>
    /// <item>int temp_sensor_hi_warning</item>
    /// <item>bool temp_sensor_is_ambient</item>
    /// <item>bool temp_sensor_is_error</item>
    /// <item>bool temp_sensor_is_not_installed</item>
    /// <item>int temp_sensor_low_critical</item>
    /// <item>int temp_sensor_low_warning</item>
    /// </list>
    /// </summary>
    
    [XmlRoot("temp-sensor-info")]
    public partial class TempSensorInfo: NaSerializable
    {
        private string TempSensorCurrentConditionField;
        /// <summary>
        /// The current temperature is an int?, so a reading arrives as a whole number and is null
        /// when the element is absent.
        /// </summary>
        private int? TempSensorCurrentTemperatureField;
        /// <summary>
        /// XmlIgnore keeps each Specified flag out of the XML. The serializer instead uses the flag
        /// to decide whether the matching element is written, and sets it to true when that element
        /// is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorCurrentTemperatureSpecified;
        /// <summary>
        /// Element number and condition have no Specified flag, so nothing here controls whether
        /// they are written beyond their own values.
        /// </summary>
        private int? TempSensorElementNoField;
        /// <summary>
        /// The setters do not compare thresholds. For example, HiWarning 50 with HiCritical 45 is
        /// stored as is, so callers cannot assume warning lies below critical.
        /// </summary>
        private int? TempSensorHiCriticalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorHiCriticalSpecified;
        private int? TempSensorHiWarningField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorHiWarningSpecified;
        /// <summary>
        /// The three status flags are bool? parsed as xsd:boolean, so true, false, 1 or 0 are
        /// accepted and any other text makes deserialization fail.
        /// </summary>
        private bool? TempSensorIsAmbientField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorIsAmbientSpecified;
        private bool? TempSensorIsErrorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorIsErrorSpecified;
        private bool? TempSensorIsNotInstalledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorIsNotInstalledSpecified;
        private int? TempSensorLowCriticalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorLowCriticalSpecified;
        private int? TempSensorLowWarningField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorLowWarningSpecified;
        [XmlElement("temp-sensor-current-condition")]
        public string TempSensorCurrentCondition
        {
            get { return TempSensorCurrentConditionField; }
            set { TempSensorCurrentConditionField = value; }
        }
        [XmlElement("temp-sensor-current-temperature")]
        public int? TempSensorCurrentTemperature
        {
            get { return TempSensorCurrentTemperatureField; }
            set
            {
                TempSensorCurrentTemperatureField = value;
                // The flag is raised on every assignment, null included, so assigning null still
                // leaves the element flagged; the flag must be set back to false to drop it.
                TempSensorCurrentTemperatureSpecified = true;
            }
        }
        [XmlElement("temp-sensor-element-no")]
        public int? TempSensorElementNo
        {
            get { return TempSensorElementNoField; }
            set { TempSensorElementNoField = value; }
        }
        [XmlElement("temp-sensor-hi-critical")]
        public int? TempSensorHiCritical
        {
            get { return TempSensorHiCriticalField; }
            set
            {
                TempSensorHiCriticalField = value;
                TempSensorHiCriticalSpecified = true;
            }
        }
        [XmlElement("temp-sensor-hi-warning")]
        public int? TempSensorHiWarning
        {
            get { return TempSensorHiWarningField; }
            set
            {
                TempSensorHiWarningField = value;
                TempSensorHiWarningSpecified = true;
            }
        }
        [XmlElement("temp-sensor-is-ambient")]
        public bool? TempSensorIsAmbient
        {
            get { return TempSensorIsAmbientField; }
            set
            {
                TempSensorIsAmbientField = value;
                TempSensorIsAmbientSpecified = true;
            }
        }
        [XmlElement("temp-sensor-is-error")]
        public bool? TempSensorIsError
        {
            get { return TempSensorIsErrorField; }
            set
            {
                TempSensorIsErrorField = value;
                TempSensorIsErrorSpecified = true;
            }
        }
        [XmlElement("temp-sensor-is-not-installed")]
        public bool? TempSensorIsNotInstalled
        {
            get { return TempSensorIsNotInstalledField; }
            set
            {
                TempSensorIsNotInstalledField = value;
                TempSensorIsNotInstalledSpecified = true;
            }
        }
        /// <summary>
        /// The low thresholds mirror the high ones: low-critical and low-warning each have their
        /// own flag, so either can be sent without the other.
        /// </summary>
        [XmlElement("temp-sensor-low-critical")]
        public int? TempSensorLowCritical
        {
            get { return TempSensorLowCriticalField; }
            set
            {
                TempSensorLowCriticalField = value;
                TempSensorLowCriticalSpecified = true;
            }
        }
        [XmlElement("temp-sensor-low-warning")]
        public int? TempSensorLowWarning
        {
            get { return TempSensorLowWarningField; }
            set
            {
                TempSensorLowWarningField = value;
                TempSensorLowWarningSpecified = true;
            }
        }
    }
}
