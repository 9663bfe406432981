/*
 * Holds one job-private-resume-iter-info element for XML serialization. It pairs an error code and
 * message with the job they concern, and carries that job's key as a whole JobInfo structure. The
 * ErrorCode setter also raises ErrorCodeSpecified, which decides whether error-code is written.
 */
namespace GaldaLor.Filer.Cluster.Job
{
    using global::GaldaLor.Filer.Cluster.Job;
    
    /// <summary>
    /// Job Resume Iter Info
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("job-private-resume-iter-info")]
    public partial class JobPrivateResumeIterInfo : NaSerializable
    {
        private long? ErrorCodeField;
        /// <summary>
        /// XmlSerializer ignores this field as data but uses it as the presence switch for
        /// ErrorCode, so clearing it after a set drops error-code from the output.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private JobInfo JobPrivateKeyField;
        /// <summary>
        /// Error number for the command
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("error-code")]
        public long? ErrorCode
        {
            get
            {
                return this.ErrorCodeField;
            }
            set
            {
                this.ErrorCodeField = value;
                // Raised even when null is assigned, so the flag records an assignment rather than
                // a non-null value.
                this.ErrorCodeSpecified = true;
            }
        }
        
        /// <summary>
        /// Error description when an error occurs
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage
        {
            get
            {
                return this.ErrorMessageField;
            }
            set
            {
                this.ErrorMessageField = value;
            }
        }
        
        /// <summary>
        /// Job identifier
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("job-private-key")]
        public JobInfo JobPrivateKey
        {
            get
            {
                return this.JobPrivateKeyField;
            }
            set
            {
                this.JobPrivateKeyField = value;
            }
        }
    }
}
