/*
 * Describes two bulk job operations, stop and resume, as XML requests and replies for
 * XmlSerializer. Each request carries a JobInfo query plus optional switches: continue-on-failure,
 * max-failure-count, max-records, return-failure-list and return-success-list. Each switch is
 * written only while its Specified flag is true, and its property setter is what raises that flag.
 * The replies share the results root name and report counts and per-item lists. The generic
 * argument of each request's base type selects which reply class is used. The stop and resume
 * classes mirror each other member for member, differing only in XML names and item types.
 */
namespace GaldaLor.Filer.Cluster.Job {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("job-private-stop-iter")]
    public partial class JobPrivateStopIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Job.JobPrivateStopIterResult> {
        /// <summary>
        /// Nullable so that absence is distinct from false. Emission itself is governed by
        /// ContinueOnFailureSpecified, not by the null state.
        /// </summary>
        private global::System.Nullable<bool> ContinueOnFailureField;
        /// <summary>
        /// Set by the ContinueOnFailure setter or on read. For example, setting ContinueOnFailure =
        /// true and MaxFailureCount = 5 on a new request emits exactly those two switches, plus any
        /// non-null Query or Tag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private global::System.Nullable<long> MaxFailureCountField;
        /// <summary>
        /// Paired with MaxFailureCount. Left false, the max-failure-count element is omitted
        /// entirely rather than sent as zero.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// The job filter is the only object-valued input. Left null, no query element is written.
        /// </summary>
        private GaldaLor.Filer.Cluster.Job.JobInfo QueryField;
        /// <summary>
        /// With ReturnSuccessList below, this decides whether those elements go out at all. The
        /// reply lists are read independently of what was requested.
        /// </summary>
        private global::System.Nullable<bool> ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private global::System.Nullable<bool> ReturnSuccessListField;
        /// <summary>
        /// Once raised by the setter, this stays true even if ReturnSuccessList is later set to
        /// null. Clear this field directly to stop sending the element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("continue-on-failure")]
        public System.Nullable<bool> ContinueOnFailure {
            get {
                return this.ContinueOnFailureField;
            }
            set {
                this.ContinueOnFailureField = value;
                // Raising the flag here keeps property assignment and serialization in step.
                // Without it, a value set through the property would be silently dropped.
                this.ContinueOnFailureSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-failure-count")]
        public System.Nullable<long> MaxFailureCount {
            get {
                return this.MaxFailureCountField;
            }
            set {
                this.MaxFailureCountField = value;
                this.MaxFailureCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Job.JobInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("return-failure-list")]
        public System.Nullable<bool> ReturnFailureList {
            get {
                return this.ReturnFailureListField;
            }
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("return-success-list")]
        public System.Nullable<bool> ReturnSuccessList {
            get {
                return this.ReturnSuccessListField;
            }
            set {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class JobPrivateStopIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Filled from job-private-stop-iter-info items under failure-list; null when the reply has
        /// no such wrapper.
        /// </summary>
        private GaldaLor.Filer.Cluster.Job.JobPrivateStopIterInfo[] FailureListField;
        private string NextTagField;
        private global::System.Nullable<long> NumFailedField;
        /// <summary>
        /// Unlike the request-side counts in other files, the reply counts here have Specified
        /// flags. XmlSerializer sets them when the elements are present, so they tell a zero count
        /// apart from a missing one.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private global::System.Nullable<long> NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        /// <summary>
        /// Uses the same item type and item name as FailureList. Only the wrapper name,
        /// success-list or failure-list, decides which array an entry lands in.
        /// </summary>
        private GaldaLor.Filer.Cluster.Job.JobPrivateStopIterInfo[] SuccessListField;
        
        /// <summary>
        /// A null FailureList is left out on write, while an empty array produces an empty
        /// failure-list wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("job-private-stop-iter-info")]
        public GaldaLor.Filer.Cluster.Job.JobPrivateStopIterInfo[] FailureList {
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-failed")]
        public System.Nullable<long> NumFailed {
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                // Setting the count through code also raises the flag, so a round-trip write keeps
                // the element.
                this.NumFailedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-succeeded")]
        public System.Nullable<long> NumSucceeded {
            get {
                return this.NumSucceededField;
            }
            set {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("success-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("job-private-stop-iter-info")]
        public GaldaLor.Filer.Cluster.Job.JobPrivateStopIterInfo[] SuccessList {
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("job-private-resume-iter")]
    public partial class JobPrivateResumeIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Job.JobPrivateResumeIterResult> {
        /// <summary>
        /// Same continue-on-failure handling as the stop request: the value is emitted only after
        /// ContinueOnFailureSpecified has been raised.
        /// </summary>
        private global::System.Nullable<bool> ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        /// <summary>
        /// Nullable long, written only while MaxFailureCountSpecified is true.
        /// </summary>
        private global::System.Nullable<long> MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Same JobInfo filter type as the stop request, so one query object can be built once and
        /// assigned to either request.
        /// </summary>
        private GaldaLor.Filer.Cluster.Job.JobInfo QueryField;
        private global::System.Nullable<bool> ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        /// <summary>
        /// Left unset, neither the value nor its flag is sent.
        /// </summary>
        private global::System.Nullable<bool> ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("continue-on-failure")]
        public System.Nullable<bool> ContinueOnFailure {
            get {
                return this.ContinueOnFailureField;
            }
            set {
                this.ContinueOnFailureField = value;
                this.ContinueOnFailureSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-failure-count")]
        public System.Nullable<long> MaxFailureCount {
            get {
                return this.MaxFailureCountField;
            }
            set {
                this.MaxFailureCountField = value;
                this.MaxFailureCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Job.JobInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("return-failure-list")]
        public System.Nullable<bool> ReturnFailureList {
            get {
                return this.ReturnFailureListField;
            }
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("return-success-list")]
        public System.Nullable<bool> ReturnSuccessList {
            get {
                return this.ReturnSuccessListField;
            }
            set {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class JobPrivateResumeIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Items are named job-private-resume-iter-info. Deserializing a stop reply into this class
        /// would leave both lists empty or null.
        /// </summary>
        private GaldaLor.Filer.Cluster.Job.JobPrivateResumeIterInfo[] FailureListField;
        private string NextTagField;
        private global::System.Nullable<long> NumFailedField;
        /// <summary>
        /// True only when num-failed was present in the reply or NumFailed was assigned in code.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private global::System.Nullable<long> NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        /// <summary>
        /// Null unless the reply includes a success-list wrapper.
        /// </summary>
        private GaldaLor.Filer.Cluster.Job.JobPrivateResumeIterInfo[] SuccessListField;
        
        [System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("job-private-resume-iter-info")]
        public GaldaLor.Filer.Cluster.Job.JobPrivateResumeIterInfo[] FailureList {
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-failed")]
        public System.Nullable<long> NumFailed {
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-succeeded")]
        public System.Nullable<long> NumSucceeded {
            get {
                return this.NumSucceededField;
            }
            set {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("success-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("job-private-resume-iter-info")]
        public GaldaLor.Filer.Cluster.Job.JobPrivateResumeIterInfo[] SuccessList {
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}
