/*
 * One current-sensor-info element: a sensor number, two status flags, and condition and reading
 * text. The two flags use the XmlSerializer Specified pattern, so each is written only while its
 * marker is true, whereas the number and strings have no marker and are written or skipped by
 * their own values.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ses
{
    [XmlRoot("current-sensor-info")]
    public partial class CurrentSensorInfo : NaSerializable
    {
        private int? CurrentSensorNoField;
        private bool? IsSensorErrorField;
        /// <summary>
        /// XmlSerializer treats this as the presence marker for IsSensorError: it writes the
        /// element only when true and sets it true on reading one; XmlIgnore keeps the marker
        /// itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSensorErrorSpecified;
        private bool? IsSensorNotInstalledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSensorNotInstalledSpecified;
        private string SensorConditionField;
        private string SensorReadingField;
        [XmlElement("current-sensor-no")]
        public int? CurrentSensorNo
        {
            get
            {
                return CurrentSensorNoField;
            }
            set
            {
                CurrentSensorNoField = value;
            }
        }

        [XmlElement("is-sensor-error")]
        public bool? IsSensorError
        {
            get
            {
                return IsSensorErrorField;
            }
            set
            {
                IsSensorErrorField = value;
                // Assigning through the property, even null, marks the flag as sent; clear the
                // public field to suppress it again.
                IsSensorErrorSpecified = true;
            }
        }

        [XmlElement("is-sensor-not-installed")]
        public bool? IsSensorNotInstalled
        {
            get
            {
                return IsSensorNotInstalledField;
            }
            set
            {
                IsSensorNotInstalledField = value;
                IsSensorNotInstalledSpecified = true;
            }
        }

        [XmlElement("sensor-condition")]
        public string SensorCondition
        {
            get
            {
                return SensorConditionField;
            }
            set
            {
                SensorConditionField = value;
            }
        }

        [XmlElement("sensor-reading")]
        public string SensorReading
        {
            get
            {
                return SensorReadingField;
            }
            set
            {
                SensorReadingField = value;
            }
        }
    }
}
