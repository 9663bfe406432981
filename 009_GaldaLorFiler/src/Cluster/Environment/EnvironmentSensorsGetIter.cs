/*
 * Maps environment-sensors-get-iter, whose request can filter by sensor name, sensor type,
 * discrete sensor state and threshold sensor state as plain strings. These sit alongside a query
 * object, a desired-attributes template, a record limit and a tag. The reply reads the matching
 * EnvironmentSensorsInfo records, a next-tag string and a record count.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Environment
{
    [XmlRoot(ElementName = "environment-sensors-get-iter")]
    public partial class EnvironmentSensorsGetIter : NaApi<EnvironmentSensorsGetIterResult>
    {
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement(ElementName = "desired-attributes")]
        public EnvironmentSensorsInfo DesiredAttributes { get; set; }

        /// <summary>
        /// The four string filters have no Specified flag; a null string is left out of the
        /// request, so only the filters a caller assigned are sent.
        /// </summary>
        [XmlElement(ElementName = "discrete-sensor-state")]
        public string DiscreteSensorState { get; set; }

        [XmlElement(ElementName = "max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        [XmlElement(ElementName = "query")]
        public EnvironmentSensorsInfo Query { get; set; }

        [XmlElement(ElementName = "sensor-name")]
        public string SensorName { get; set; }

        [XmlElement(ElementName = "sensor-type")]
        public string SensorType { get; set; }

        [XmlElement(ElementName = "tag")]
        public string Tag { get; set; }

        [XmlElement(ElementName = "threshold-sensor-state")]
        public string ThresholdSensorState { get; set; }
    }

    [XmlRoot(ElementName = "results")]
    public class EnvironmentSensorsGetIterResult : ApiResult
    {
        [XmlArray("attributes-list")]
        [XmlArrayItem("environment-sensors-info")]
        public EnvironmentSensorsInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        /// <summary>
        /// num-records has no Specified flag; it stays null when the reply omits it.
        /// </summary>
        [XmlElement(ElementName = "num-records")]
        public long? NumRecords { get; set; }
        
    }
}
