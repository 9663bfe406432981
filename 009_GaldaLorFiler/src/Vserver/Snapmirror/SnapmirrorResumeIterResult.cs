using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Snapmirror {
    /// <summary>
    /// Raw response for the [<see cref="SnapmirrorResumeIter"/>].
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapmirrorResumeIterResult: ApiResult {
        private GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorResumeIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorResumeIterInfo[] SuccessListField;
        /// <summary>
        /// List of failed SnapMirrors.  Please see 'query' field for definition of query parameters
        /// for failed SnapMirrors.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("snapmirror-resume-iter-info")]
        public GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorResumeIterInfo[] FailureList {
            // Null whenever failure-list is absent from the reply, so check it before iterating.
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }

        /// <summary>
        /// The next-tag value to be used on the next call to get the next
        /// set of records.  If this element is ommitted or the value empty,
        /// there are no more records.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            // Repeat the call with this as Tag until it is null or empty.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }

        /// <summary>
        /// The number of SnapMirror SnapMirror relationships that failed to resume.
        /// </summary>
        [XmlElement("num-failed")]
        public long? NumFailed {
            // Nothing here ties this to FailureList.Length, and each is read from its own element.
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }

        /// <summary>
        /// The number of SnapMirror SnapMirror relationships that succeeded to resume.
        /// </summary>
        [XmlElement("num-succeeded")]
        public long? NumSucceeded {
            // Likewise independent of SuccessList, which may be null while this count is set.
            get {
                return this.NumSucceededField;
            }
            set {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }

        /// <summary>
        /// List of successful resume SnapMirrors.  Please see 'query' field for definition of query parameters
        /// for successful resume SnapMirrors.
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("snapmirror-resume-iter-info")]
        public GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorResumeIterInfo[] SuccessList {
            // Null when success-list is absent from the reply.
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}
