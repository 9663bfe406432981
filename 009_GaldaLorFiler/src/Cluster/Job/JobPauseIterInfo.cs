/*
 * Models a job-pause-iter-info element. It holds a JobInfo job key, an error-message string and a
 * Nullable<long> error-code whose Specified flag is raised by its setter. No rule ties the code to
 * the message; each is written independently.
 */
namespace GaldaLor.Filer.Cluster.Job
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("job-pause-iter-info")]
    public partial class JobPauseIterInfo : global::GaldaLor.NaSerializable
    {
        private global::System.Nullable<long> ErrorCodeField;

        private bool ErrorCodeFieldField;

        private string ErrorMessageField;

        private global::GaldaLor.Filer.Cluster.Job.JobInfo JobKeyField;

        [System.Xml.Serialization.XmlElementAttribute("error-code")]
        public global::System.Nullable<long> ErrorCode
        {
            get
            {
                return this.ErrorCodeField;
            }
            set
            {
                this.ErrorCodeField = value;
                // Assigning any code, 0 included, raises the flag, so error-code is serialized
                // once it has been set.
                this.ErrorCodeSpecified = true;
            }
        }
        
        /// <summary>
        /// XmlSerializer writes error-code only while this is true and sets it when reading the
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified
        {
            get
            {
                return this.ErrorCodeFieldField;
            }
            set
            {
                this.ErrorCodeFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("error-message")]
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
        /// The key is a whole nested JobInfo object, serialized inside job-key when non-null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("job-key")]
        public global::GaldaLor.Filer.Cluster.Job.JobInfo JobKey
        {
            get
            {
                return this.JobKeyField;
            }
            set
            {
                this.JobKeyField = value;
            }
        }
    }
}
