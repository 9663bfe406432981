/*
 * Maps dashboard-alarm-get-iter for XmlSerializer: the request carries a DashboardAlarmInfo query,
 * a desired-attributes template, an optional record limit and a tag. Its NaApi generic argument
 * pairs it with a results reply holding the matching alarms, a next-tag string and a record count.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Dashboard
{
    [XmlRoot(ElementName = "dashboard-alarm-get-iter")]
    public partial class DashboardAlarmGetIter : NaApi<DashboardAlarmGetIterResult>
    {
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement(ElementName = "desired-attributes")]
        public DashboardAlarmInfo DesiredAttributes { get; set; }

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
        public DashboardAlarmInfo Query { get; set; }

        [XmlElement(ElementName = "tag")]
        public string Tag { get; set; }
    }

    [XmlRoot(ElementName = "results")]
    public class DashboardAlarmGetIterResult : ApiResult
    {
        /// <summary>
        /// attributes-list is a wrapper whose dashboard-alarm-info children each become one array
        /// element; when the wrapper is missing the array stays null, so check it before iterating.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("dashboard-alarm-info")]
        public DashboardAlarmInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement(ElementName = "num-records")]
        public long? NumRecords { get; set; }
        
    }
}
