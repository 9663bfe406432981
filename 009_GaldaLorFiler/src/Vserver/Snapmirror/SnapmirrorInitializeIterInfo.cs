using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Snapmirror {
    /// <summary>
    /// Error information pertaining to failures encountered when
    /// attempting to action snapmirror-initialize-iter on a
    /// snapmirror.
    /// </summary>
    [XmlRootAttribute("snapmirror-initialize-iter-info")]
    public partial class SnapmirrorInitializeIterInfo : NaSerializable {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobidSpecified;
        // Error code.
        private Nullable<Int64> ErrorCodeField;
        /// <summary>
        /// Nullable, so a missing code reads null rather than 0.
        /// </summary>
        [XmlElement("error-code")]
        public Nullable<Int64> ErrorCode {
            get {
                return ErrorCodeField;
            }
            set {
                ErrorCodeField = value;
                ErrorCodeSpecified = true;
            }
        }

        // Error message associated with the error.
        private string ErrorMessageField;
        [XmlElement("error-message")]
        public string ErrorMessage {
            get {
                return ErrorMessageField;
            }
            set {
                ErrorMessageField = value;
            }
        }

        //  Ontapi job id for the initialize operation, or the empty value if
        // one was not launched.
        private Nullable<Decimal> JobidField;
        /// <summary>
        /// Null when no job was launched. An entry can therefore carry an error without any job to
        /// poll.
        /// </summary>
        [XmlElement("jobid")]
        public Nullable<Decimal> Jobid {
            get {
                return JobidField;
            }
            set {
                JobidField = value;
                JobidSpecified = true;
            }
        }

        // Operation-id of the launched job
        private string ResultOperationIdField;
        /// <summary>
        /// Status below belongs with this operation id, not with Jobid.
        /// </summary>
        [XmlElement("result-operation-id")]
        public string ResultOperationId {
            get {
                return ResultOperationIdField;
            }
            set {
                ResultOperationIdField = value;
            }
        }

        // Key for snapmirror identifier
        private SnapmirrorInfo SnapmirrorKeyField;
        /// <summary>
        /// Identifies which relationship this entry is about. Only its key members are expected to
        /// be filled.
        /// </summary>
        [XmlElement("snapmirror-key")]
        public SnapmirrorInfo SnapmirrorKey {
            get {
                return SnapmirrorKeyField;
            }
            set {
                SnapmirrorKeyField = value;
            }
        }

        // Status of the operation-id of the launched job
        private string StatusField;
        [XmlElement("status")]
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
