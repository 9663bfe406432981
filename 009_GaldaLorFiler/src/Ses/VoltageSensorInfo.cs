/*
 * One voltage-sensor-info element: two status flags, condition and reading text, and a sensor
 * number, the same shape as CurrentSensorInfo. The two flags carry Specified markers that decide
 * whether they are written.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ses
{
    [XmlRoot("voltage-sensor-info")]
    public partial class VoltageSensorInfo : NaSerializable
    {
        private bool? IsSensorErrorField;
        /// <summary>
        /// XmlSerializer writes is-sensor-error only while this is true and sets it when the
        /// element is read; XmlIgnore hides the marker itself.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSensorErrorSpecified;
        private bool? IsSensorNotInstalledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSensorNotInstalledSpecified;
        private string SensorConditionField;
        /// <summary>
        /// The reading is kept as text, so any formatting in the reply is kept as is and nothing is
        /// parsed to a number.
        /// </summary>
        private string SensorReadingField;
        private int? VoltageSensorNoField;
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
                // Any assignment through the property marks the flag as sent; setting the public
                // field to false withholds it again.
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

        [XmlElement("voltage-sensor-no")]
        public int? VoltageSensorNo
        {
            get
            {
                return VoltageSensorNoField;
            }
            set
            {
                VoltageSensorNoField = value;
            }
        }
    }
}
