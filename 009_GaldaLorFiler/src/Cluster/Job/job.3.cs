/*
 * Defines the XML shapes used for scheduled-job calls. They cover a request that changes a job
 * schedule's interval with its empty result, a per-item record holding an error code, message and
 * job key, and a pause request with failure-handling and list-return options. Each request class
 * derives from NaApi with its result class as the type argument, which pairs the request's root
 * element with a result read from a <results> root. Optional value-typed members follow the
 * XmlSerializer Specified convention: the public setter stores the value and raises a companion
 * flag, and the serializer writes the element only while that flag is true.
 */
using System.Xml.Serialization;
using GaldaLor;
using System.Xml;
namespace GaldaLor.Filer.Cluster.Job {
    //===========================================================================
    // Custom APIs defined for this wsdl
    /// <summary>
    /// &lt;job-schedule-interval-modify&gt;
    /// </summary>
    [XmlRootAttribute("job-schedule-interval-modify")]
    public partial class JobScheduleIntervalModify :
        NaApi<JobScheduleIntervalModifyResult> {
        /// <summary>
        /// Each interval part is a nullable long with its own Specified flag, so callers choose
        /// which parts go out by which setters they call. For example, assigning only
        /// JobScheduleIntervalHours = 2 raises only the hours flag. Days, minutes and seconds stay
        /// unflagged, so the request carries just
        /// &lt;job-schedule-interval-hours&gt;2&lt;/job-schedule-interval-hours&gt;.
        /// </summary>
        private long? JobScheduleIntervalDaysField;
        /// <summary>
        /// Marked XmlIgnore, so it is not written as data, but XmlSerializer reads it as the switch
        /// for emitting job-schedule-interval-days. It is public so a caller can set it back to
        /// false to drop the element after a value was assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobScheduleIntervalDaysSpecified;
        private long? JobScheduleIntervalHoursField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobScheduleIntervalHoursSpecified;
        private long? JobScheduleIntervalMinutesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobScheduleIntervalMinutesSpecified;
        private long? JobScheduleIntervalSecondsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobScheduleIntervalSecondsSpecified;
        /// <summary>
        /// The schedule name is a string, so it needs no Specified flag: XmlSerializer leaves a
        /// null reference element out of the output.
        /// </summary>
        private string JobScheduleNameField;
  
        /// <summary>
        /// &lt;job-schedule-interval-days&gt;
        /// </summary>
        [XmlElement("job-schedule-interval-days")]
        public long? JobScheduleIntervalDays {
            get { return this.JobScheduleIntervalDaysField; }
            // The setter raises the flag even when the assigned value is null, and no code path
            // here lowers it again. Once assigned, the element stays flagged for output until the
            // flag is cleared by hand or a new instance is built.
            set { this.JobScheduleIntervalDaysField = value; this.JobScheduleIntervalDaysSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;job-schedule-interval-hours&gt;
        /// </summary>
        [XmlElement("job-schedule-interval-hours")]
        public long? JobScheduleIntervalHours {
            get { return this.JobScheduleIntervalHoursField; }
            set { this.JobScheduleIntervalHoursField = value; this.JobScheduleIntervalHoursSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;job-schedule-interval-minutes&gt;
        /// </summary>
        [XmlElement("job-schedule-interval-minutes")]
        public long? JobScheduleIntervalMinutes {
            get { return this.JobScheduleIntervalMinutesField; }
            set { this.JobScheduleIntervalMinutesField = value; this.JobScheduleIntervalMinutesSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;job-schedule-interval-seconds&gt;
        /// </summary>
        [XmlElement("job-schedule-interval-seconds")]
        public long? JobScheduleIntervalSeconds {
            get { return this.JobScheduleIntervalSecondsField; }
            set { this.JobScheduleIntervalSecondsField = value; this.JobScheduleIntervalSecondsSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;job-schedule-name&gt;
        /// </summary>
        [XmlElement("job-schedule-name")]
        public string JobScheduleName {
            get { return this.JobScheduleNameField; }
            set { this.JobScheduleNameField = value; }
        }
    }
  
    /// <summary>
    /// Result for &lt;job-schedule-interval-modify&gt;
    /// </summary>
    [XmlRootAttribute("results")]
    public class JobScheduleIntervalModifyResult :
        ApiResult {
    }
  
    //===========================================================================
    // Custom data types defined for this wsdl
    /// <summary>
    /// &lt;job-private-stop-iter-info&gt;
    /// </summary>
    [XmlRootAttribute("job-private-stop-iter-info")]
    public partial class JobPrivateStopIterInfo :
        GaldaLor.NaSerializable {
        /// <summary>
        /// This is a record, not a request: it derives from NaSerializable and has no paired
        /// result. The error code uses the same flagged-nullable pattern as the request members,
        /// while the message and key are plain references omitted when null.
        /// </summary>
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        /// <summary>
        /// The key is typed as JobInfo, the same type JobPrivatePauseIter uses for its Query
        /// member.
        /// </summary>
        private JobInfo JobPrivateKeyField;
  
        /// <summary>
        /// &lt;error-code&gt;
        /// </summary>
        [XmlElement("error-code")]
        public long? ErrorCode {
            get { return this.ErrorCodeField; }
            // XmlSerializer assigns deserialized values through this setter. A reply that contains
            // error-code therefore leaves ErrorCodeSpecified true, and a reply without it leaves
            // the flag false, which tells an absent code apart from a present one.
            set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;error-message&gt;
        /// </summary>
        [XmlElement("error-message")]
        public string ErrorMessage {
            get { return this.ErrorMessageField; }
            set { this.ErrorMessageField = value; }
        }
  
        /// <summary>
        /// &lt;job-private-key&gt;
        /// </summary>
        [XmlElement("job-private-key")]
        public JobInfo JobPrivateKey {
            get { return this.JobPrivateKeyField; }
            set { this.JobPrivateKeyField = value; }
        }
    }
  
    /// <summary>
    /// &lt;job-private-pause-iter&gt;
    /// </summary>
    [XmlRootAttribute("job-private-pause-iter")]
    public partial class JobPrivatePauseIter :
        NaApi<JobPrivatePauseIterResult> {
        /// <summary>
        /// Five options here are flagged nullable values: ContinueOnFailure, MaxFailureCount,
        /// MaxRecords, ReturnFailureList and ReturnSuccessList. Query and Tag are plain references.
        /// An option left unset keeps its element out of the request entirely, rather than sending
        /// false or 0.
        /// </summary>
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// When the query is null, its element is left out of the request.
        /// </summary>
        private JobInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
  
        /// <summary>
        /// &lt;continue-on-failure&gt;
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure {
            get { return this.ContinueOnFailureField; }
            // Assigning false still raises ContinueOnFailureSpecified, so an explicit false is
            // written as an element. A property that was never assigned writes nothing at all.
            set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;max-failure-count&gt;
        /// </summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount {
            get { return this.MaxFailureCountField; }
            set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;max-records&gt;
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return this.MaxRecordsField; }
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;query&gt;
        /// </summary>
        [XmlElement("query")]
        public JobInfo Query {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }
  
        /// <summary>
        /// &lt;return-failure-list&gt;
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList {
            get { return this.ReturnFailureListField; }
            set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;return-success-list&gt;
        /// </summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList {
            get { return this.ReturnSuccessListField; }
            set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;tag&gt;
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }
}
