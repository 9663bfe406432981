/*
 * Describes an asynchronous request to tear down a replication relationship, and the reply
 * reporting on that job. The request names the two ends with cluster, vserver, volume and location
 * strings under a snapmirror-destroy-async root. Every one of those strings is optional at this
 * level and is dropped from the XML when null. The reply, read from a results element, carries an
 * operation id, a status string, an error code, an error message and a job id.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor.Filer;
using GaldaLor;


namespace GaldaLor.Filer.Vserver.Snapmirror {
    [XmlRoot("snapmirror-destroy-async")]
    public partial class SnapmirrorDestroyAsync : NaApi<SnapmirrorDestroyAsyncResult>
    {
        /// <summary>
        /// Request fields are strings with no Specified flags, because XmlSerializer already skips
        /// a null reference-type element. Setting an empty string, by contrast, still writes an
        /// empty element.
        /// </summary>
        private string DestinationClusterField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        private string SourceClusterField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        /// <summary>
        /// The cluster names travel alongside the vserver and volume names, and nothing here checks
        /// that they refer to the same relationship or that either side is complete.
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
        /// Source cluster is independent of source-location. Both can be set at once and both will
        /// be written, leaving any conflict for the server to judge.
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
        /// This parameter specifies the source system. Only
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
    }
    [XmlRoot("results")]
    
    
    public partial class SnapmirrorDestroyAsyncResult : ApiResult
    {
        /// <summary>
        /// Same shape as the check result: a nullable long error code with a public XmlIgnore flag
        /// that XmlSerializer sets when result-error-code is present, so a missing code stays null
        /// rather than reading as 0.
        /// </summary>
        private global::System.Nullable<long> ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        /// <summary>
        /// The job id is decimal, which holds values past the long range; a reply with no
        /// result-jobid leaves it null and ResultJobidSpecified false.
        /// </summary>
        private global::System.Nullable<decimal> ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultOperationIdField;
        /// <summary>
        /// Status and operation id are raw strings copied from the reply, and an absent element
        /// leaves them null rather than empty.
        /// </summary>
        private string ResultStatusField;
        /// <summary>
        /// If result-status is failed, this field specifies
        /// </summary>
        [XmlElement("result-error-code")]
        
        
        public global::System.Nullable<long> ResultErrorCode {
            get {
                return this.ResultErrorCodeField;
            }
            // The setter raises the flag on any assignment, null included. Because the flag is a
            // public field, callers can also clear it directly to stop the code from being
            // written.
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
            // Same rule as the error code: assigning a job id, even null, marks it specified, and
            // only a direct write to ResultJobidSpecified clears it.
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
