/*
 * Data record rooted at job-info describing one job. It holds identity strings such as name, UUID,
 * node and vserver, state and progress strings, four int? time values, two decimal? values and two
 * bool? markers. The eight nullable members each have a public Specified flag that their setter
 * raises, so XmlSerializer writes them only once assigned, and after a response is read the flags
 * show which of them were present. String members have no flag and are omitted when null.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Job
{
    [XmlRoot("job-info")] 
    public partial class JobInfo : NaSerializable
    { 
        private bool? IsRestartedField;
        /// <summary>
        /// When false, XmlSerializer skips is-restarted. A new JobInfo therefore serializes with
        /// none of the flagged members until their setters run.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRestartedSpecified;
        /// <summary>
        /// JobAffinity, JobCategory, JobDescription and the other string members need no Specified
        /// flag, because XmlSerializer already omits a null string.
        /// </summary>
        private string JobAffinityField;
        private string JobCategoryField;
        private string JobCompletionField;
        private string JobDescriptionField;
        /// <summary>
        /// The four time values are int? rather than long?, so an element holding a number beyond
        /// the int range makes deserialization throw.
        /// </summary>
        private int? JobDropdeadTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobDropdeadTimeSpecified;
        private int? JobEndTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobEndTimeSpecified;
        /// <summary>
        /// JobId is decimal? rather than an integer type, so it can hold values above
        /// long.MaxValue; compare it as a decimal.
        /// </summary>
        private decimal? JobIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobIdSpecified;
        private string JobNameField;
        private string JobNodeField;
        /// <summary>
        /// JobPriority is stored as a string, so comparing priorities needs parsing by the caller.
        /// </summary>
        private string JobPriorityField;
        private string JobProcessField;
        private string JobProgressField;
        /// <summary>
        /// JobQueueTime has its own flag, so a job record can carry a queue time without a start or
        /// end time.
        /// </summary>
        private int? JobQueueTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobQueueTimeSpecified;
        /// <summary>
        /// JobRestartIsDelayedByModule is a string while JobRestartIsOrWasDelayed is a bool? with a
        /// flag. They map to different elements and this class does not keep them consistent.
        /// </summary>
        private string JobRestartIsDelayedByModuleField;
        private bool? JobRestartIsOrWasDelayedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobRestartIsOrWasDelayedSpecified;
        private string JobScheduleField;
        private int? JobStartTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobStartTimeSpecified;
        private string JobStateField;
        /// <summary>
        /// JobStatusCode is decimal? like JobId, so numeric status codes are read and written as
        /// decimal text.
        /// </summary>
        private decimal? JobStatusCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobStatusCodeSpecified;
        private string JobTypeField;
        private string JobUsernameField;
        /// <summary>
        /// JobUuid is an unparsed string; nothing here checks it against the Guid format.
        /// </summary>
        private string JobUuidField;
        /// <summary>
        /// JobVserver holds the vserver name as a plain string and is not linked to any Vserver
        /// property on other records here.
        /// </summary>
        private string JobVserverField;
        #region IsRestarted
        [XmlElementAttribute("is-restarted")] 
        public bool? IsRestarted 
        {
            get
            {
                return this.IsRestartedField;
            }
            set
            {
                this.IsRestartedField = value;
                // Setting IsRestarted = null leaves the flag true, so the element is still marked
                // for writing. Reset IsRestartedSpecified to omit it.
                this.IsRestartedSpecified = true;
            }
        }
        #endregion

        #region JobAffinity
        [XmlElementAttribute("job-affinity")] 
        public string JobAffinity 
        {
            get
            {
                return this.JobAffinityField;
            }
            set
            {
                this.JobAffinityField = value;
            }
        }
        #endregion

        #region JobCategory
        [XmlElementAttribute("job-category")] 
        public string JobCategory 
        {
            get
            {
                return this.JobCategoryField;
            }
            set
            {
                this.JobCategoryField = value;
            }
        }
        #endregion

        #region JobCompletion
        [XmlElementAttribute("job-completion")] 
        public string JobCompletion 
        {
            get
            {
                return this.JobCompletionField;
            }
            set
            {
                this.JobCompletionField = value;
            }
        }
        #endregion

        #region JobDescription
        [XmlElementAttribute("job-description")] 
        public string JobDescription 
        {
            get
            {
                return this.JobDescriptionField;
            }
            set
            {
                this.JobDescriptionField = value;
            }
        }
        #endregion

        #region JobDropdeadTime
        [XmlElementAttribute("job-dropdead-time")] 
        public int? JobDropdeadTime 
        {
            get
            {
                return this.JobDropdeadTimeField;
            }
            set
            {
                this.JobDropdeadTimeField = value;
                // Drop-dead time is gated like the other times. While unset it stays out of the
                // XML, since both the value and its flag are at their defaults.
                this.JobDropdeadTimeSpecified = true;
            }
        }
        #endregion

        #region JobEndTime
        [XmlElementAttribute("job-end-time")] 
        public int? JobEndTime 
        {
            get
            {
                return this.JobEndTimeField;
            }
            set
            {
                this.JobEndTimeField = value;
                // Start, end, queue and drop-dead times are stored independently, and this class
                // does not check any ordering between them, such as start before end.
                this.JobEndTimeSpecified = true;
            }
        }
        #endregion

        #region JobId
        [XmlElementAttribute("job-id")] 
        public decimal? JobId 
        {
            get
            {
                return this.JobIdField;
            }
            set
            {
                this.JobIdField = value;
                // Assigning JobId raises JobIdSpecified. For example, new JobInfo { JobId = 42 }
                // writes job-id with 42, while the other seven flagged members stay out.
                this.JobIdSpecified = true;
            }
        }
        #endregion

        #region JobName
        [XmlElementAttribute("job-name")] 
        public string JobName 
        {
            get
            {
                return this.JobNameField;
            }
            set
            {
                this.JobNameField = value;
            }
        }
        #endregion

        #region JobNode
        [XmlElementAttribute("job-node")] 
        public string JobNode 
        {
            get
            {
                return this.JobNodeField;
            }
            set
            {
                this.JobNodeField = value;
            }
        }
        #endregion

        #region JobPriority
        [XmlElementAttribute("job-priority")] 
        public string JobPriority 
        {
            get
            {
                return this.JobPriorityField;
            }
            set
            {
                this.JobPriorityField = value;
            }
        }
        #endregion

        #region JobProcess
        [XmlElementAttribute("job-process")] 
        public string JobProcess 
        {
            get
            {
                return this.JobProcessField;
            }
            set
            {
                this.JobProcessField = value;
            }
        }
        #endregion

        #region JobProgress
        [XmlElementAttribute("job-progress")] 
        public string JobProgress 
        {
            get
            {
                return this.JobProgressField;
            }
            set
            {
                this.JobProgressField = value;
            }
        }
        #endregion

        #region JobQueueTime
        [XmlElementAttribute("job-queue-time")] 
        public int? JobQueueTime 
        {
            get
            {
                return this.JobQueueTimeField;
            }
            set
            {
                this.JobQueueTimeField = value;
                this.JobQueueTimeSpecified = true;
            }
        }
        #endregion

        #region JobRestartIsDelayedByModule
        [XmlElementAttribute("job-restart-is-delayed-by-module")] 
        public string JobRestartIsDelayedByModule 
        {
            get
            {
                return this.JobRestartIsDelayedByModuleField;
            }
            set
            {
                this.JobRestartIsDelayedByModuleField = value;
            }
        }
        #endregion

        #region JobRestartIsOrWasDelayed
        [XmlElementAttribute("job-restart-is-or-was-delayed")] 
        public bool? JobRestartIsOrWasDelayed 
        {
            get
            {
                return this.JobRestartIsOrWasDelayedField;
            }
            set
            {
                this.JobRestartIsOrWasDelayedField = value;
                // As with IsRestarted, this flag records assignment, not truth:
                // JobRestartIsOrWasDelayed = false still sends the element with false.
                this.JobRestartIsOrWasDelayedSpecified = true;
            }
        }
        #endregion

        #region JobSchedule
        [XmlElementAttribute("job-schedule")] 
        public string JobSchedule 
        {
            get
            {
                return this.JobScheduleField;
            }
            set
            {
                this.JobScheduleField = value;
            }
        }
        #endregion

        #region JobStartTime
        [XmlElementAttribute("job-start-time")] 
        public int? JobStartTime 
        {
            get
            {
                return this.JobStartTimeField;
            }
            set
            {
                this.JobStartTimeField = value;
                // After deserialization, JobStartTimeSpecified being false means the response had
                // no job-start-time element.
                this.JobStartTimeSpecified = true;
            }
        }
        #endregion

        #region JobState
        /// <summary>
        /// JobState and JobCompletion are free strings; no enum or value set is enforced here.
        /// </summary>
        [XmlElementAttribute("job-state")] 
        public string JobState 
        {
            get
            {
                return this.JobStateField;
            }
            set
            {
                this.JobStateField = value;
            }
        }
        #endregion

        #region JobStatusCode
        [XmlElementAttribute("job-status-code")] 
        public decimal? JobStatusCode 
        {
            get
            {
                return this.JobStatusCodeField;
            }
            set
            {
                this.JobStatusCodeField = value;
                // Like the other setters, this only raises JobStatusCodeSpecified and never lowers
                // it.
                this.JobStatusCodeSpecified = true;
            }
        }
        #endregion

        #region JobType
        [XmlElementAttribute("job-type")] 
        public string JobType 
        {
            get
            {
                return this.JobTypeField;
            }
            set
            {
                this.JobTypeField = value;
            }
        }
        #endregion

        #region JobUsername
        /// <summary>
        /// JobUsername, JobType and JobVserver are plain strings written only when non-null.
        /// </summary>
        [XmlElementAttribute("job-username")] 
        public string JobUsername 
        {
            get
            {
                return this.JobUsernameField;
            }
            set
            {
                this.JobUsernameField = value;
            }
        }
        #endregion

        #region JobUuid
        [XmlElementAttribute("job-uuid")] 
        public string JobUuid 
        {
            get
            {
                return this.JobUuidField;
            }
            set
            {
                this.JobUuidField = value;
            }
        }
        #endregion

        #region JobVserver
        [XmlElementAttribute("job-vserver")] 
        public string JobVserver 
        {
            get
            {
                return this.JobVserverField;
            }
            set
            {
                this.JobVserverField = value;
            }
        }
        #endregion
    }
}
