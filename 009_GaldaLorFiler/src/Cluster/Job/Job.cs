using System.Xml;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Cluster.Job
{
// job-schedule-cron-destroy (Iter-able = False)
// Destroy a cron job schedule.
    [XmlRoot("job-schedule-cron-destroy")]
    public class JobScheduleCronDestroy : NaApi<JobScheduleCronDestroyResult>
    {
    /// <summary>
    /// <para>Name of the job schedule.</para>
    /// </summary>    
        [XmlElement("job-schedule-name")]
        public string JobScheduleName {
            // Names the schedule to destroy. Null leaves the element out of the request.
            get { return this.jobScheduleNameField; }
            set { this.jobScheduleNameField = value; }
        }
        private string jobScheduleNameField;
    }
    /// <summary>
    /// Declares no members beyond those of ApiResult.
    /// </summary>
    [XmlRoot("results")]
    public class JobScheduleCronDestroyResult : ApiResult
    {
    }
}
