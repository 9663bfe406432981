using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Job
{
    [XmlRoot("job-private-stop-iter-info")]
    public partial class JobPrivateStopIterInfo : NaSerializable
    {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private JobInfo JobPrivateKeyField;
        /// <summary>
        /// Error code. If a job cannot be stopped, specifies the reason for failure.
        /// </summary>
        [XmlElement("error-code")]
        public long? ErrorCode
        {
            // Per-job outcome: the error fields give the reason this particular job could not be
            // stopped, and JobPrivateKey says which job it was.
            get { return ErrorCodeField; }
            set
            {
                ErrorCodeField = value;
                ErrorCodeSpecified = true;
            }
        }

        /// <summary>
        /// Error message of ZAPI. If a job cannot be stopped, specifies the reason for failure.
        /// </summary>
        [XmlElement("error-message")]
        public string ErrorMessage
        {
            get { return ErrorMessageField; }
            set { ErrorMessageField = value; }
        }

        /// <summary>
        /// Unique key of the job.
        /// </summary>
        [XmlElement("job-private-key")]
        public JobInfo JobPrivateKey
        {
            // A whole JobInfo serves as the key that identifies the job.
            get { return JobPrivateKeyField; }
            set { JobPrivateKeyField = value; }
        }
    }
}
