using GaldaLor.Filer.Vserver.Job;

namespace GaldaLor.Filer.Vserver.Job {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as the results of JobResumeIter.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class JobResumeIterResult : GaldaLor.ApiResult {
		private Filer.Vserver.Job.JobResumeIterInfo[] FailureListField;
		private string NextTagField;
		private global::System.Nullable<long> NumFailedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private global::System.Nullable<long> NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		private Filer.Vserver.Job.JobResumeIterInfo[] SuccessListField;
        /// <summary>
        /// A list of failures for jobs that could not resume.<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
		[System.Xml.Serialization.XmlArray("failure-list")]
		[System.Xml.Serialization.XmlArrayItem("job-resume-iter-info")]
        public Filer.Vserver.Job.JobResumeIterInfo[] FailureList { 
            // Filled only when ReturnFailureList is not false, with an error code and message for
            // each job. It may be null.
            get { return FailureListField; }
            set { FailureListField = value; }
        }


        /// <summary>
        /// An opaque string that indicates where the next query should start.
        /// This data is not to be interpreted by clients. It is meant to be consumed
        /// by future iterations of Job APIs.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("next-tag")]
        public string NextTag { 
            // This token is opaque. Hand it back to a later Job API call unchanged instead of
            // parsing it.
            get { return NextTagField; }
            set { NextTagField = value; }
        }


        /// <summary>
        /// Number of failures<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("num-failed")]
        public System.Nullable<long> NumFailed { 
            // Deserialization goes through this setter too, so a received value also sets
            // NumFailedSpecified.
            get { return NumFailedField; }
            set { NumFailedField = value; NumFailedSpecified = true; }
        }


        /// <summary>
        /// Number of successes<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("num-succeeded")]
        public System.Nullable<long> NumSucceeded { 
            get { return NumSucceededField; }
            set { NumSucceededField = value; NumSucceededSpecified = true; }
        }


        /// <summary>
        /// A list of jobs that have been queued.<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
		[System.Xml.Serialization.XmlArray("success-list")]
		[System.Xml.Serialization.XmlArrayItem("job-resume-iter-info")]
        public Filer.Vserver.Job.JobResumeIterInfo[] SuccessList { 
            // This list shares the job-resume-iter-info item type with FailureList, so success
            // entries may carry no error code or message. It is omitted when ReturnSuccessList is
            // false.
            get { return SuccessListField; }
            set { SuccessListField = value; }
        }

	}
}
