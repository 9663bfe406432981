using GaldaLor.Filer.Vserver.Job;

namespace GaldaLor.Filer.Vserver.Job {
	using System = global::System;

	/// <summary>
	/// Class to use for calling JobResumeIter.
	/// Resumes jobs with the IDs in the specified query. Returns the number of jobs
	/// that were successfully resumed in the 'num-succeeded' field. Possible reasons
	/// for failure to resume jobs are also returned in the 'failure-list' field.
	/// Note that not all jobs can be resumed. If the query specifies at least one job
	/// that cannot be resumed, the entire request fails. Jobs indirectly queued by
	/// other jobs cannot be resumed.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("job-resume-iter")]
	public partial class JobResumeIter : GaldaLor.NaApi<JobResumeIterResult> {
        private global::System.Nullable<bool> ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private global::System.Nullable<long> MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private Filer.Vserver.Job.JobInfo QueryField;
        private global::System.Nullable<bool> ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private global::System.Nullable<bool> ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        /// <summary>
        /// If this element is set to 'true' and the job specified by a query fails
        /// to resume, we attempt to resume the rest of the jobs specified in the
        /// query.<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// It has a default value of "false"<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("continue-on-failure")]
        public System.Nullable<bool> ContinueOnFailure { 
            // Unless this is true, one job that cannot be resumed fails the whole request. With
            // true, the remaining jobs are still attempted, subject to MaxFailureCount.
            get { return ContinueOnFailureField; }
            set { ContinueOnFailureField = value; ContinueOnFailureSpecified = true; }
        }


        /// <summary>
        /// Maximum-failure-count is a storage element that indicates how many jobs
        /// can fail before the API stops operation. If set to 1, the API will stop
        /// operation in case the first job encounters any failure. If continue-on-failure
        /// is set to 'true' and this element is not set, the API attempts to resume
        /// all jobs in the query and reports on those jobs that fail. This element is
        /// ignored if continue-on-failure is set to 'false'.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("max-failure-count")]
        public System.Nullable<long> MaxFailureCount { 
            // This is read only when ContinueOnFailure is true. For example, a value of 3 stops at
            // the third failure and a value of 1 stops at the first. If left unset, every job in
            // the query is attempted.
            get { return MaxFailureCountField; }
            set { MaxFailureCountField = value; MaxFailureCountSpecified = true; }
        }


        /// <summary>
        /// The maximum number of records to return within the response. If not
        /// specified, the default value is 20.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("max-records")]
        public System.Nullable<long> MaxRecords { 
            // Caps the records in the response, and is 20 when unset. As with the other nullable
            // properties here, any assignment marks it specified.
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }


        /// <summary>
        /// The 'query' element will be used only to specify IDs. Other active
        /// filters must not be present in the 'query' element.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("query")]
        public Filer.Vserver.Job.JobInfo Query { 
            // Only job IDs may be filled in. Any other active filter in this JobInfo is not
            // allowed.
            get { return QueryField; }
            set { QueryField = value; }
        }


        /// <summary>
        /// This element is the flag to determine if the API should return the list
        /// of failures.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// It has a default value of "true"<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("return-failure-list")]
        public System.Nullable<bool> ReturnFailureList { 
            // Defaults to true. Set it to false to leave failure-list out of the result.
            get { return ReturnFailureListField; }
            set { ReturnFailureListField = value; ReturnFailureListSpecified = true; }
        }


        /// <summary>
        /// This element is the flag to determine if the API should return the list
        /// of successes.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// It has a default value of "true"<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("return-success-list")]
        public System.Nullable<bool> ReturnSuccessList { 
            // Defaults to true. Set it to false to leave success-list out of the result. It is not
            // nillable, so assign a value, not null.
            get { return ReturnSuccessListField; }
            set { ReturnSuccessListField = value; ReturnSuccessListSpecified = true; }
        }


        /// <summary>
        /// The value should be empty ("").
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("tag")]
        public string Tag { 
            get { return TagField; }
            set { TagField = value; }
        }

	}
}
