/*
 * Pairs a SnapmirrorInfo key with an outcome under <snapmirror-initialize-iter-info>. The outcome
 * is an error code and message, a job id, an operation id string and a status string. ErrorCode
 * and Jobid have Specified flags raised by their setters; the strings and the key have none.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-initialize-iter-info")]
    public partial class SnapmirrorInitializeIterInfo : GaldaLor.NaSerializable {
        private long? ErrorCodeField;
        /// <summary>
        /// XmlIgnore hides the flag from the XML. XmlSerializer uses it to decide whether
        /// &lt;error-code&gt; is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        /// <summary>
        /// The job id uses decimal? rather than long?, unlike ErrorCode, so &lt;jobid&gt; text is
        /// parsed by decimal rules.
        /// </summary>
        private decimal? JobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobidSpecified;
        /// <summary>
        /// The operation id stays text and is not tied to Jobid here.
        /// </summary>
        private string ResultOperationIdField;
        private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo SnapmirrorKeyField;
        private string StatusField;
        
        /// <summary>
        /// Parameterless constructor that XmlSerializer requires.
        /// </summary>
        public SnapmirrorInitializeIterInfo() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("error-code")]
        public long? ErrorCode {
            get {
                return ErrorCodeField;
            }
            set {
                ErrorCodeField = value;
                // Set on every assignment, null included.
                ErrorCodeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return ErrorMessageField;
            }
            set {
                ErrorMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("jobid")]
        public decimal? Jobid {
            get {
                return JobidField;
            }
            set {
                JobidField = value;
                // Same as ErrorCode: any set marks <jobid> as present.
                JobidSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("result-operation-id")]
        public string ResultOperationId {
            get {
                return ResultOperationIdField;
            }
            set {
                ResultOperationIdField = value;
            }
        }
        
        /// <summary>
        /// Nested SnapmirrorInfo under &lt;snapmirror-key&gt;; null omits it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("snapmirror-key")]
        public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo SnapmirrorKey {
            get {
                return SnapmirrorKeyField;
            }
            set {
                SnapmirrorKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("status")]
        public string Status {
            get {
                return StatusField;
            }
            set {
                StatusField = value;
            }
        }
    }
}
