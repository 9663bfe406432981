using GaldaLor.Filer.Vserver.Job;

namespace GaldaLor.Filer.Vserver.Job {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as an input object to JobPrivateDeleteIter.
	/// and, 
	/// Construct an instance of this class to use as an input object to JobPrivatePauseIter.
	/// and, 
	/// Construct an instance of this class to use as an input object to JobPrivateResumeIter.
	/// Describes possible failures for a job.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("job-private-resume-iter-info")]
	public partial class JobPrivateResumeIterInfo : GaldaLor.NaSerializable {
        private global::System.Nullable<long> ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private Filer.Vserver.Job.JobInfo JobPrivateKeyField;
        /// <summary>
        /// The error code associated with this failure<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("error-code")]
        public System.Nullable<long> ErrorCode { 
            // Same shape as JobResumeIterInfo, but used for the private delete, pause and resume
            // calls. Any assignment sets ErrorCodeSpecified.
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
        /// Private job key of the failed job. ONTAPI clients should not interpret
        /// this data; further, this element may not be supported in future releases.<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("job-private-key")]
        public Filer.Vserver.Job.JobInfo JobPrivateKey { 
            // This is an opaque private key. Pass it back as received and do not interpret its
            // fields.
            get { return JobPrivateKeyField; }
            set { JobPrivateKeyField = value; }
        }
	}
}
