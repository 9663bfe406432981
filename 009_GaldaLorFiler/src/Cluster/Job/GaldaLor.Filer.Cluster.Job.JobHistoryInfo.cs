/*
 * Holds one job history record as mapped by XmlSerializer. It covers the job's identity (id, uuid,
 * name, description), where and by whom it ran (node, vserver, username), start, end and event
 * times, status and error details, progress and completion text, and a log id. Every value-typed
 * member uses nullable storage paired with a public Specified flag, while strings rely on null to
 * be left out. A reply that omits an element therefore leaves the value null and its flag false.
 */
namespace GaldaLor.Filer.Cluster.Job {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("job-history-info")]
    public partial class JobHistoryInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Completion, progress and the other string members have no flags; XmlSerializer omits any
        /// of them whose value is null.
        /// </summary>
        private string JobCompletionField;
        private string JobDescriptionField;
        /// <summary>
        /// The three time values are nullable ints. No unit or epoch is handled here; they are
        /// stored and written exactly as received.
        /// </summary>
        private global::System.Nullable<int> JobEndTimeField;
        /// <summary>
        /// XmlSerializer writes job-end-time only while this is true. The JobEndTime setter turns
        /// it on, so a record deserialized with the element present reports true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobEndTimeSpecified;
        private global::System.Nullable<int> JobEventTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobEventTimeSpecified;
        private string JobEventTypeField;
        /// <summary>
        /// Ids and codes use decimal rather than long, so values beyond the long range of about
        /// 9.2e18 still fit. Each has its own Specified flag.
        /// </summary>
        private global::System.Nullable<decimal> JobIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobIdSpecified;
        /// <summary>
        /// The numeric error code and JobManagerErrorText are independent members; nothing here
        /// requires one when the other is set.
        /// </summary>
        private global::System.Nullable<decimal> JobManagerErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobManagerErrorCodeSpecified;
        private string JobManagerErrorTextField;
        private string JobNameField;
        private string JobNodeField;
        private string JobProgressField;
        private global::System.Nullable<int> JobStartTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobStartTimeSpecified;
        /// <summary>
        /// Like the other flagged members, the status code becomes specified on any assignment,
        /// including null.
        /// </summary>
        private global::System.Nullable<decimal> JobStatusCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobStatusCodeSpecified;
        private string JobUsernameField;
        private string JobUuidField;
        private string JobVserverField;
        /// <summary>
        /// LogId pairs with LogIdSpecified. Clearing the flag is the only way to suppress log-id
        /// once the property has been assigned.
        /// </summary>
        private global::System.Nullable<decimal> LogIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LogIdSpecified;
        [System.Xml.Serialization.XmlElementAttribute("job-completion")]
        public string JobCompletion {
            get {
                return this.JobCompletionField;
            }
            set {
                this.JobCompletionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-description")]
        public string JobDescription {
            get {
                return this.JobDescriptionField;
            }
            set {
                this.JobDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-end-time")]
        public System.Nullable<int> JobEndTime {
            get {
                return this.JobEndTimeField;
            }
            set {
                this.JobEndTimeField = value;
                // The flag is raised in the same step, so the assigned end time, null included, is
                // written on the next serialization.
                this.JobEndTimeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-event-time")]
        public System.Nullable<int> JobEventTime {
            get {
                return this.JobEventTimeField;
            }
            set {
                this.JobEventTimeField = value;
                this.JobEventTimeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-event-type")]
        public string JobEventType {
            get {
                return this.JobEventTypeField;
            }
            set {
                this.JobEventTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-id")]
        public System.Nullable<decimal> JobId {
            get {
                return this.JobIdField;
            }
            set {
                this.JobIdField = value;
                // Because the id is marked as specified here, a caller cannot stage a value
                // without also opting into its output.
                this.JobIdSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-manager-error-code")]
        public System.Nullable<decimal> JobManagerErrorCode {
            get {
                return this.JobManagerErrorCodeField;
            }
            set {
                this.JobManagerErrorCodeField = value;
                this.JobManagerErrorCodeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-manager-error-text")]
        public string JobManagerErrorText {
            get {
                return this.JobManagerErrorTextField;
            }
            set {
                this.JobManagerErrorTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-name")]
        public string JobName {
            get {
                return this.JobNameField;
            }
            set {
                this.JobNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-node")]
        public string JobNode {
            get {
                return this.JobNodeField;
            }
            set {
                this.JobNodeField = value;
            }
        }
        
        /// <summary>
        /// Progress is kept as text, so no numeric range is enforced on it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("job-progress")]
        public string JobProgress {
            get {
                return this.JobProgressField;
            }
            set {
                this.JobProgressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-start-time")]
        public System.Nullable<int> JobStartTime {
            get {
                return this.JobStartTimeField;
            }
            set {
                this.JobStartTimeField = value;
                this.JobStartTimeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-status-code")]
        public System.Nullable<decimal> JobStatusCode {
            get {
                return this.JobStatusCodeField;
            }
            set {
                this.JobStatusCodeField = value;
                this.JobStatusCodeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-username")]
        public string JobUsername {
            get {
                return this.JobUsernameField;
            }
            set {
                this.JobUsernameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-uuid")]
        public string JobUuid {
            get {
                return this.JobUuidField;
            }
            set {
                this.JobUuidField = value;
            }
        }
        
        /// <summary>
        /// This maps to the element name job-vserver, unlike the plain vserver element used by
        /// other classes here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("job-vserver")]
        public string JobVserver {
            get {
                return this.JobVserverField;
            }
            set {
                this.JobVserverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("log-id")]
        public System.Nullable<decimal> LogId {
            get {
                return this.LogIdField;
            }
            set {
                this.LogIdField = value;
                this.LogIdSpecified = true;
            }
        }
    }
}
