/*
 * Sends a job-schedule-interval-destroy request that names one schedule. The result type declares
 * no members of its own, so success carries nothing beyond what the ApiResult base holds.
 */
namespace GaldaLor.Filer.Cluster.Job
{
    [global::System.Xml.Serialization.XmlRootAttribute("job-schedule-interval-destroy")]
    public class JobScheduleIntervalDestroy : GaldaLor.NaApi<JobScheduleIntervalDestroyResult>
    {

        /// <summary>
        /// Sent only when non-null, since strings have no Specified flag.
        /// </summary>
        private string JobScheduleNameField;

        [global::System.Xml.Serialization.XmlElementAttribute("job-schedule-name")]
        public string JobScheduleName
        {
            get
            {
                return this.JobScheduleNameField;
            }
            set
            {
                this.JobScheduleNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class JobScheduleIntervalDestroyResult : GaldaLor.ApiResult
    {
    }
}
