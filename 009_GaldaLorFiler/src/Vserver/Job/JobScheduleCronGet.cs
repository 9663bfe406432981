/*
 * Request for a cron job schedule by name, whose desired-attributes and reply attributes both use
 * the JobScheduleCronInfo type from the Cluster.Job namespace.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Job {
    [XmlRoot("job-schedule-cron-get")]
    public class JobScheduleCronGet: NaApi<JobScheduleCronGetResult> {
        /// <summary>
        /// The global:: prefix starts name lookup at the root namespace, so the type is found
        /// regardless of any nested namespaces around Vserver.Job.
        /// </summary>
        [XmlElement("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Job.JobScheduleCronInfo DesiredAttributes { get; set; }

        [XmlElement("job-schedule-name")]
        public string JobScheduleName { get; set; }
    }

    [XmlRoot("results")]
    public class JobScheduleCronGetResult: ApiResult {
        [XmlElement("attributes")]
        public global::GaldaLor.Filer.Cluster.Job.JobScheduleCronInfo Attributes { get; set; }
    }
}
