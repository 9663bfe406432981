namespace GaldaLor.Filer.Cluster.Job {
    using global::System.Xml.Serialization;
    
    /// <summary>
    /// Stops the jobs that match the query.
    /// </summary>
    [XmlRoot("job-stop-iter")]
    public partial class JobStopIter : NaApi<JobStopIterResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        
        /// <summary>
        /// ContinueOnFailure, MaxFailureCount, ReturnFailureList and ReturnSuccessList go out only
        /// after assignment. Unset ones take the server defaults stated in their comments.
        /// </summary>
        private bool? ContinueOnFailureField;
        
        /// <summary>
        /// This takes effect only when ContinueOnFailure is true. For example, with 3 the run stops
        /// once 3 jobs have failed, instead of going through every match.
        /// </summary>
        private long? MaxFailureCountField;
        
        /// <summary>
        /// MaxRecords limits how many jobs this call handles, and the remaining matches are reached
        /// by passing NextTag back as Tag. For example, 45 matches at 20 per call take calls
        /// handling 20, 20 and 5.
        /// </summary>
        private long? MaxRecordsField;
        
        /// <summary>
        /// A null Query is omitted from the request. Set it to restrict which jobs are stopped.
        /// </summary>
        private JobInfo QueryField;
        
        /// <summary>
        /// Set to false, the result's FailureList comes back absent and so reads as null.
        /// </summary>
        private bool? ReturnFailureListField;
        
        private bool? ReturnSuccessListField;
        
        private string TagField;
        
        /// <summary>
        /// If this element is specified and set to true, processing will
        /// continue with the next set of jobs and the operation count reported in the
        /// response will include the errors that are encountered during the
        /// processing.  Otherwise, whenever an error occurs, it will stop processing
        /// with more objects and the error will be returned in the response.  In both
        /// cases, records that were processed prior to the error will be commited.
        /// <p>
        /// Attributes: optional
        /// </p>
        /// <p>
        /// Default: false
        /// </p>
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure {
            get {
                return this.ContinueOnFailureField;
            }
            set {
                this.ContinueOnFailureField = value;
                this.ContinueOnFailureSpecified = true;
            }
        }
        
        /// <summary>
        /// Maximum number of times the API execution can fail for a set
        /// of objects before the API stops, if continue-on-failure is set to 'true'.
        /// User can decide the number of failures that are permissible instead of
        /// proceeding with the execution on all the objects, even if they fail.
        /// <p>
        /// Attributes: optional
        /// </p>
        /// </summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount {
            get {
                return this.MaxFailureCountField;
            }
            set {
                this.MaxFailureCountField = value;
                this.MaxFailureCountSpecified = true;
            }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// A query that specifies which object to iterate over.
        /// </summary>
        [XmlElement("query")]
        public JobInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// If this element is specified and set to false, no failed
        /// job will be returned in the response.  Otherwise, the response will
        /// contain all the failed jobs and their error codes.
        /// <p>
        /// Attributes: optional
        /// </p>
        /// <p>
        /// Default: true
        /// </p>
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList {
            get {
                return this.ReturnFailureListField;
            }
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }
        
        /// <summary>
        /// If this element is specified and set to false, no
        /// succeeded jobs will be returned in the response.  Otherwise, the
        /// response will contain all the succeeded jobs.
        /// <p>
        /// Attributes: optional
        /// </p>
        /// <p>
        /// Default: true
        /// </p>
        /// </summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList {
            get {
                return this.ReturnSuccessListField;
            }
            set {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }
        
        /// <summary>
        /// Tag from a previous call indicates where to start retrieving records.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    /// Results returned by JobStopIter API
    /// </summary>
    [XmlRoot("results")]
    public partial class JobStopIterResult : ApiResult {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        
        /// <summary>
        /// FailureList and SuccessList are null when their element is missing, including when the
        /// matching ReturnFailureList or ReturnSuccessList was set to false.
        /// </summary>
        private JobStopIterInfo[] FailureListField;
        
        /// <summary>
        /// A null NextTag means every matching job has been handled.
        /// </summary>
        private string NextTagField;
        
        /// <summary>
        /// NumFailed plus NumSucceeded give the jobs processed in this call. For example, 20
        /// records with 2 errors under ContinueOnFailure give 18 succeeded and 2 failed. Without
        /// ContinueOnFailure, processing stops at the first error.
        /// </summary>
        private long? NumFailedField;
        
        private long? NumSucceededField;
        
        private JobStopIterInfo[] SuccessListField;

        /// <summary>
        /// List of failed jobs.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("job-stop-iter-info")]
        public JobStopIterInfo[] FailureList {
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }
        
        /// <summary>
        /// Tag to be used on subsequent iterator-get-next call to retrieve
        /// remaining records. If not present, this indicates all records have been
        /// retrieved.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Number of records under this SVM that could not be stopped
        /// due to an error.
        /// </summary>
        [XmlElement("num-failed")]
        public long? NumFailed {
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }
        
        /// <summary>
        /// Number of records under this SVM that have been
        /// successfully stopped.
        /// </summary>
        [XmlElement("num-succeeded")]
        public long? NumSucceeded {
            get {
                return this.NumSucceededField;
            }
            set {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }
        
        /// <summary>
        /// List of successful stops.
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("job-stop-iter-info")]
        public JobStopIterInfo[] SuccessList {
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}
