using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Job
{
    /// <summary>
    /// Get the details of Job Schedule.
    /// </summary>
    [XmlRoot("job-schedule-get")]
    public partial class JobScheduleGet : NaApi<JobScheduleGetResult>
    {
        private JobScheduleInfo DesiredAttributesField;
        private string JobScheduleNameField;

        /// <summary>
        /// The fields to return.
        /// </summary>
        [XmlElement("desired-attributes")]
        public JobScheduleInfo DesiredAttributes
        {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// Name of Job Schedule.
        /// </summary>
        [XmlElement("job-schedule-name")]
        public string JobScheduleName
        {
            get { return JobScheduleNameField; }
            set { JobScheduleNameField = value; }
        }
    }

    /// <summary>
    /// Results for the JobScheduleGet.
    /// </summary>
    [XmlRoot("results")]
    public partial class JobScheduleGetResult : ApiResult
    {
        private JobScheduleInfo AttributesField;

        /// <summary>
        /// Job Schedule attributes.
        /// </summary>
        [XmlElement("attributes")]
        public JobScheduleInfo Attributes
        {
            // This is null when the reply has no attributes element.
            get { return AttributesField; }
            set { AttributesField = value; }
        }
    }

    /// <summary>
    /// A paused job can be resumed using this API.
    /// </summary>
    [XmlRoot("job-resume")]
    public partial class JobResume : NaApi<JobResumeResult>
    {
        private decimal? JobIdField;

        /// <summary>
        /// Id of the job.
        /// </summary>
        [XmlElement("job-id")]
        public decimal? JobId
        {
            // This is decimal, so ids beyond long's range fit. Unlike the iterator properties, the
            // setter raises no Specified flag.
            get { return JobIdField; }
            set { JobIdField = value; }
        }
    }

    /// <summary>
    /// Results for the JobResume.
    /// </summary>
    [XmlRoot("results")]
    public class JobResumeResult : ApiResult
    {
    }
}
