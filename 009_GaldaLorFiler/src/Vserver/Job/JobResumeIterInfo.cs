using GaldaLor.Filer.Vserver.Job;

namespace GaldaLor.Filer.Vserver.Job {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as an input object to JobDeleteIter.
	/// and, 
	/// Construct an instance of this class to use as an input object to JobPauseIter.
	/// and, 
	/// Construct an instance of this class to use as an input object to JobResumeIter.
	/// and, 
	/// Construct an instance of this class to use as an input object to JobType2DeleteIter.
	/// Describes possible failures for a job.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("job-resume-iter-info")]
	public partial class JobResumeIterInfo : GaldaLor.NaSerializable {
        private global::System.Nullable<long> ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private Filer.Vserver.Job.JobInfo JobKeyField;
        /// <summary>
        /// The error code associated with this failure<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("error-code")]
        public System.Nullable<long> ErrorCode { 
            // One record type serves JobDeleteIter, JobPauseIter, JobResumeIter and
            // JobType2DeleteIter, and it is used in both the success and failure lists. Any
            // assignment sets ErrorCodeSpecified.
            get { return ErrorCodeField; }
            set { ErrorCodeField = value; ErrorCodeSpecified = true; }
        }


        /// <summary>
        /// The error message associated with this failure<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("error-message")]
        public string ErrorMessage { 
            get { return ErrorMessageField; }
            set { ErrorMessageField = value; }
        }


        /// <summary>
        /// The failed job's ID<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("job-key")]
        public Filer.Vserver.Job.JobInfo JobKey { 
            // This identifies the job through a JobInfo, not a bare number. Read the ID from its
            // fields.
            get { return JobKeyField; }
            set { JobKeyField = value; }
        }
	}
}
