using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Snapmirror {
    [XmlRoot("snapmirror-resume-iter-info")]
    public partial class SnapmirrorResumeIterInfo: NaSerializable {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private string ResultOperationIdField;
        private GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorInfo SnapmirrorKeyField;
        /// <summary>
        /// Error code, if the information for a SnapMirror could not be retrieved.
        /// </summary>
        [XmlElement("error-code")]
        public long? ErrorCode {
            // Present only when the relationship's information could not be retrieved, and null
            // otherwise.
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }

        /// <summary>
        /// Error message, if the information for a SnapMirror could not be retrieved.
        /// </summary>
        [XmlElement("error-message")]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }

        /// <summary>
        /// The id of the SnapMirror resume async operation.<br>
        /// This ID will be returned when this API is called in async mode.<br>
        /// When the API is called in sync mode, this field is absent.
        /// </summary>
        [XmlElement("result-operation-id")]
        public string ResultOperationId {
            // Absent in sync mode, so a null here does not by itself mean the resume failed.
            get {
                return this.ResultOperationIdField;
            }
            set {
                this.ResultOperationIdField = value;
            }
        }

        /// <summary>
        /// The upto 7-tuple fields of SnapMirror that uniquely identifies a SnapMirror.
        /// </summary>
        [XmlElement("snapmirror-key")]
        public GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorInfo SnapmirrorKey {
            // Same SnapmirrorInfo type as the request query, and it identifies which relationship
            // this entry reports on.
            get {
                return this.SnapmirrorKeyField;
            }
            set {
                this.SnapmirrorKeyField = value;
            }
        }
    }
}
