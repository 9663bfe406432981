/*
 * Maps one current-sensor-info element to an object. The two error-state booleans follow the
 * XmlSerializer Specified pattern: each setter stores the value and raises its flag, so the
 * element is written only after the property has been assigned. CurrentSensorNo and the two
 * strings have no flag.
 */
namespace GaldaLor.Filer.Cluster.Ses
{
    using global::System.Xml.Serialization;

    [XmlRoot("current-sensor-info")]
    public partial class CurrentSensorInfo: NaSerializable
    {
        /// <summary>
        /// These flags are [XmlIgnore], so they never appear in the XML. Once set they stay true,
        /// even if null is assigned later, because the setters only ever set them to true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSensorErrorSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSensorNotInstalledSpecified;
        private bool? isSensorError;
        private bool? isSensorNotInstalled;

        [XmlElement("current-sensor-no")]
        public int? CurrentSensorNo { get; set; }
        [XmlElement("is-sensor-error")]
        public bool? IsSensorError
        {
            get { return isSensorError; }
            set { isSensorError = value; IsSensorErrorSpecified = true; }
        }
        [XmlElement("is-sensor-not-installed")]
        public bool? IsSensorNotInstalled
        {
            get { return isSensorNotInstalled; }
            set { isSensorNotInstalled = value; IsSensorNotInstalledSpecified = true; }
        }
        [XmlElement("sensor-condition")]
        public string SensorCondition { get; set; }
        [XmlElement("sensor-reading")]
        public string SensorReading { get; set; }
    }
}
