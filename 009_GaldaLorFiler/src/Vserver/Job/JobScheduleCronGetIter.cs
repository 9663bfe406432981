/*
 * Describes a paged lookup of cron job schedules as XML for XmlSerializer. The request carries a
 * cron-info query, a cron-info template of wanted attributes, a page size and a tag. The reply
 * returns the matching job-schedule-cron-info records, a record count and a next tag. The schedule
 * record type comes from the Cluster namespace.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Job
{
    [XmlRoot("job-schedule-cron-get-iter")]
    public partial class JobScheduleCronGetIter : NaApi<JobScheduleCronGetIterResult>
    {
        private long? MaxRecordsField;
        /// <summary>
        /// XmlSerializer writes max-records only while this flag is true. The MaxRecords setter
        /// raises it, and nothing here lowers it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Job.JobScheduleCronInfo DesiredAttributes { get; set; }
        
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }
        
        [XmlElement("query")]
        public global::GaldaLor.Filer.Cluster.Job.JobScheduleCronInfo Query { get; set; }
        
        [XmlElement("tag")]
        public string Tag { get; set; }
        
    }

    [XmlRoot("results")]
    public class JobScheduleCronGetIterResult : ApiResult
    {
        [XmlArray("attributes-list")]
        [XmlArrayItem("job-schedule-cron-info")]
        public global::GaldaLor.Filer.Cluster.Job.JobScheduleCronInfo[] AttributesList { get; set; }
        
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
        
        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
        
    }
}
