/*
 * Models a request that asks for a replication check between a source and a destination, and the
 * reply to it. The request names each side by cluster, vserver, volume or a location string, can
 * add a list of file paths, snapshots and a transfer rate cap, and is written under a
 * snapmirror-check root. The reply is read from a results element. Strings and the array are
 * omitted when null, while each nullable number pairs with a Specified flag that XmlSerializer
 * consults to decide whether its element appears at all.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor.Filer;
using GaldaLor;


namespace GaldaLor.Filer.Vserver.Snapmirror {
    [XmlRoot("snapmirror-check")]
    public partial class SnapmirrorCheck : NaApi<SnapmirrorCheckResult>
    {
        /// <summary>
        /// The array serializes as a check-file-list wrapper with one snapmirror-file-path child
        /// per entry. For example, { "/a", "/b" } gives two children, a null array leaves the
        /// wrapper out, and an empty array writes an empty wrapper.
        /// </summary>
        private string[] CheckFileListField;
        private string DestinationClusterField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        /// <summary>
        /// This nullable long is paired with the public flag below, because XmlSerializer treats a
        /// bool member named after a property plus Specified as the switch for whether that element
        /// is written.
        /// </summary>
        private global::System.Nullable<long> MaxTransferRateField;
        /// <summary>
        /// XmlIgnore keeps the flag itself from becoming an element. It is public because
        /// XmlSerializer only looks at public members when it applies the Specified pattern.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        private string SourceClusterField;
        private string SourceLocationField;
        private string SourceSnapshotField;
        private string SourceVolumeField;
        private string SourceVserverField;
        private string TargetSnapshotField;
        /// <summary>
        /// If specified, checks the files that have been li
        /// </summary>
        [XmlArrayItem("snapmirror-file-path")]
        [XmlArray("check-file-list")]
        
        
        public string[] CheckFileList {
            get {
                return this.CheckFileListField;
            }
            set {
                this.CheckFileListField = value;
            }
        }
        
        /// <summary>
        /// Destination and source are each given by several independent strings. The class sends
        /// whichever are set and does not check that they agree or that a required pair is present.
        /// </summary>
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
        /// This parameter specifies the destination system
        /// </summary>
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
        /// This parameter specifies the destination FlexVol
        /// </summary>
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
        /// This parameter specifies the destination vserver
        /// </summary>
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
        /// If specified, <max-transfer-rate> specifies the 
        /// </summary>
        [XmlElement("max-transfer-rate")]
        
        
        public global::System.Nullable<long> MaxTransferRate {
            get {
                return this.MaxTransferRateField;
            }
            // Setting the rate also sets MaxTransferRateSpecified, so MaxTransferRate = 1000 makes
            // the request contain max-transfer-rate with 1000. Assigning null still sets the flag,
            // and nothing here ever resets it to false.
            set {
                this.MaxTransferRateField = value;
                this.MaxTransferRateSpecified = true;
            }
        }
        
        /// <summary>
        /// Like destination-cluster, this has no range or format check and is omitted from the XML
        /// when null.
        /// </summary>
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
        /// This parameter specifies the source system. If <
        /// </summary>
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
        /// This element specifies the source snapshot copy 
        /// </summary>
        [XmlElement("source-snapshot")]
        
        
        public string SourceSnapshot {
            get {
                return this.SourceSnapshotField;
            }
            set {
                this.SourceSnapshotField = value;
            }
        }
        
        /// <summary>
        /// This parameter specifies the source FlexVol volu
        /// </summary>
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
        /// This parameter specifies the source vserver strin
        /// </summary>
        [XmlElement("source-vserver")]
        
        
        public string SourceVserver {
            get {
                return this.SourceVserverField;
            }
            set {
                this.SourceVserverField = value;
            }
        }
        
        /// <summary>
        /// This element should be set by the CLI. It specif
        /// </summary>
        [XmlElement("target-snapshot")]
        
        
        public string TargetSnapshot {
            get {
                return this.TargetSnapshotField;
            }
            set {
                this.TargetSnapshotField = value;
            }
        }
    }
    [XmlRoot("results")]
    
    
    public partial class SnapmirrorCheckResult : ApiResult
    {
        /// <summary>
        /// Error code and job id are nullable with Specified flags, so a reply lacking those
        /// elements leaves them null and the flags false, which tells an absent value apart from
        /// zero.
        /// </summary>
        private global::System.Nullable<long> ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        /// <summary>
        /// The job id uses decimal rather than long, so an id larger than long.MaxValue still
        /// parses; a non-numeric value makes deserialization fail instead.
        /// </summary>
        private global::System.Nullable<decimal> ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultOperationIdField;
        /// <summary>
        /// Status is free text and is not mapped to an enum, so comparisons against it must match
        /// the server's spelling exactly.
        /// </summary>
        private string ResultStatusField;
        [XmlElement("result-error-code")]
        
        
        public global::System.Nullable<long> ResultErrorCode {
            get {
                return this.ResultErrorCodeField;
            }
            // Assigning the code from caller code also marks it specified, so serializing the
            // result again would include result-error-code.
            set {
                this.ResultErrorCodeField = value;
                this.ResultErrorCodeSpecified = true;
            }
        }
        
        /// <summary>
        /// If result-status is failed, this field specifies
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
        
        /// <summary>
        /// This element is only present when the command fa
        /// </summary>
        [XmlElement("result-jobid")]
        
        
        public global::System.Nullable<decimal> ResultJobid {
            get {
                return this.ResultJobidField;
            }
            set {
                this.ResultJobidField = value;
                this.ResultJobidSpecified = true;
            }
        }
        
        /// <summary>
        /// Contains a unique identifier used to identify th
        /// </summary>
        [XmlElement("result-operation-id")]
        
        
        public string ResultOperationId {
            get {
                return this.ResultOperationIdField;
            }
            set {
                this.ResultOperationIdField = value;
            }
        }
        
        /// <summary>
        /// Child jobs may have executed prior to failure of
        /// </summary>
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
