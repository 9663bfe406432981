/*
 * Models the snapmirror-break-async call as a request object serialized under that XML root,
 * paired with SnapmirrorBreakAsyncResult, which is read from a results element.
 * SnapmirrorBreakAsync derives from NaApi with the result type as its generic argument, so each
 * request names the type its reply maps to. The request carries nine optional string parameters:
 * the source and destination endpoints, plus a Snapshot copy to restore. The caller sets only
 * those that apply. The result holds an error code, error message, job id, operation id and
 * status. Its two value-typed members are tracked by Specified flags.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror {
    using global::System;
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System.ComponentModel;
    using global::System.Collections.Generic;
    using global::System.Xml;
    using GaldaLor;
    
    
    /// <summary>
    ///Break a data protection relationship. You must specify the pair of destination volume information and the information on the data protection relationship.
    ///</summary>
    [XmlRoot("snapmirror-break-async")]
    public partial class SnapmirrorBreakAsync : NaApi<SnapmirrorBreakAsyncResult> {
        /// <summary>
        /// Each backing field starts as null, and XmlSerializer leaves a null string element out.
        /// An unassigned parameter therefore produces no element in the request rather than an
        /// empty one.
        /// </summary>
        private string DestinationClusterField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        /// <summary>
        /// Unlike the other eight, this value names a Snapshot copy rather than part of an
        /// endpoint. Like them, it is sent only when non-null.
        /// </summary>
        private string RestoreDestinationToSnapshotField;
        private string SourceClusterField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        /// <summary>
        ///Name of the destination cluster.
        ///</summary>
        [XmlElement("destination-cluster")]
        public string DestinationCluster {
            get {
                return this.DestinationClusterField;
            }
            set {
                this.DestinationClusterField = value;
            }
        }
        
        /// <summary>
        ///Specifies the name of a destination endpoint.
        ///</summary>
        [XmlElement("destination-location")]
        public string DestinationLocation {
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
        
        /// <summary>
        ///Name of the destination volume.
        ///</summary>
        [XmlElement("destination-volume")]
        public string DestinationVolume {
            get {
                return this.DestinationVolumeField;
            }
            set {
                this.DestinationVolumeField = value;
            }
        }
        
    /// <summary>
        ///Name of the destination vserver.
        ///</summary>
        [XmlElement("destination-vserver")]
        public string DestinationVserver {
            get {
                return this.DestinationVserverField;
            }
            set {
                this.DestinationVserverField = value;
            }
        }
        
        /// <summary>
        ///Specifies a Snapshot copy to be restored prior to
        ///breaking a SnapMirror relationship.
        ///</summary>
        [XmlElement("restore-destination-to-snapshot")]
        public string RestoreDestinationToSnapshot {
            get {
                return this.RestoreDestinationToSnapshotField;
            }
            set {
                this.RestoreDestinationToSnapshotField = value;
            }
        }
        
        /// <summary>
        ///Name of the source cluster.
        ///</summary>
        [XmlElement("source-cluster")]
        public string SourceCluster {
            get {
                return this.SourceClusterField;
            }
            set {
                this.SourceClusterField = value;
            }
        }
        
        /// <summary>
        ///Specifies the name of a source endpoint.
        ///</summary>
        [XmlElement("source-location")]
        public string SourceLocation {
            get {
                return this.SourceLocationField;
            }
            set {
                this.SourceLocationField = value;
            }
        }
        
        /// <summary>
        ///Name of the source volume.
        ///</summary>
        [XmlElement("source-volume")]
        public string SourceVolume {
            get {
                return this.SourceVolumeField;
            }
            set {
                this.SourceVolumeField = value;
            }
        }
        
    /// <summary>
        ///Name of the source vserver.
        ///</summary>
        [XmlElement("source-vserver")]
        public string SourceVserver {
            get {
                return this.SourceVserverField;
            }
            set {
                this.SourceVserverField = value;
            }
        }
    }
    /// <summary>
    ///Result of the API 'snapmirror-break-async'.
    ///</summary>
    [XmlRoot("results")]
    public partial class SnapmirrorBreakAsyncResult : ApiResult {
        /// <summary>
        /// Nullable, so a reply that lacks result-error-code leaves it null instead of zero, which
        /// keeps an absent code distinct from a code of 0.
        /// </summary>
        private long? ResultErrorCodeField;
        /// <summary>
        /// XmlSerializer treats a public bool named after a member plus Specified as that member's
        /// presence flag. It writes result-error-code only while this is true, and it sets the flag
        /// when the element is read. XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        /// <summary>
        /// Decimal rather than an integral type, so job ids beyond the range of long are still read
        /// without overflow.
        /// </summary>
        private decimal? ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultOperationIdField;
        private string ResultStatusField;
        [XmlElement("result-error-code")]
        public long? ResultErrorCode {
            get {
                return this.ResultErrorCodeField;
            }
            set {
                this.ResultErrorCodeField = value;
                // Any assignment, including null, raises the flag, so code that clears the value
                // this way still leaves the member marked as present.
                this.ResultErrorCodeSpecified = true;
            }
        }

        /// <summary>
        /// String members carry no flag; their presence follows only from being null or not.
        /// </summary>
        [XmlElement("result-error-message")]
        public string ResultErrorMessage {
            get {
                return this.ResultErrorMessageField;
            }
            set {
                this.ResultErrorMessageField = value;
            }
        }

        [XmlElement("result-jobid")]
        public decimal? ResultJobid {
            get {
                return this.ResultJobidField;
            }
            set {
                this.ResultJobidField = value;
                // For example, ResultJobid = 42 stores 42 and sets ResultJobidSpecified. A later
                // ResultJobidSpecified = false hides the element on serialization while the
                // property still returns 42.
                this.ResultJobidSpecified = true;
            }
        }

        [XmlElement("result-operation-id")]
        public string ResultOperationId {
            get {
                return this.ResultOperationIdField;
            }
            set {
                this.ResultOperationIdField = value;
            }
        }

        [XmlElement("result-status")]
        public string ResultStatus {
            get {
                return this.ResultStatusField;
            }
            set {
                this.ResultStatusField = value;
            }
        }
    }
}
