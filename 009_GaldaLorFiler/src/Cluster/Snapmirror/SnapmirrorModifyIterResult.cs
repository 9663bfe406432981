/*
 * Carries the reply of a batch SnapMirror modify: the serializer fills the results root with
 * per-record entries split into success-list and failure-list, plus their counts and a next-tag
 * string. Nothing here checks that the counts match the array lengths.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    /// <summary>
    /// Individual result objects that are returned from this API
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapmirrorModifyIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorModifyIterInfo[] FailureListField;
        private string NextTagField;
        /// <summary>
        /// The paired Specified flag is excluded from the XML by XmlIgnore, and only the NumFailed
        /// setter turns it on, even when null is assigned.
        /// </summary>
        private global::System.Nullable<long> NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private global::System.Nullable<long> NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorModifyIterInfo[] SuccessListField;
        /// <summary>
        /// Both lists use snapmirror-modify-iter-info items, so only the wrapper element name tells
        /// failures from successes.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("snapmirror-modify-iter-info")]
        public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorModifyIterInfo[] FailureList {
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }
        
        /// <summary>
        /// Stays null when the reply has no next-tag element.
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
        
        [XmlElement("num-failed")]
        public System.Nullable<long> NumFailed {
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }
        
        [XmlElement("num-succeeded")]
        public System.Nullable<long> NumSucceeded {
            get {
                return this.NumSucceededField;
            }
            set {
                // Setting NumSucceededField directly skips the next line and leaves
                // NumSucceededSpecified false.
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }
        
        [XmlArray("success-list")]
        [XmlArrayItem("snapmirror-modify-iter-info")]
        public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorModifyIterInfo[] SuccessList {
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}
