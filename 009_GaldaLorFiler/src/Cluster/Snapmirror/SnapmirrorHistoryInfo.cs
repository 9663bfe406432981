namespace GaldaLor.Filer.Cluster.Snapmirror {
    using global::System.Xml.Serialization;
    /// <summary>
    /// History entry.
    /// </summary>
    [XmlRoot("snapmirror-history-info")]
    public partial class SnapmirrorHistoryInfo : GaldaLor.NaSerializable {
        private string AdditionalInfoField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        private int EndTimeField;
        private string OperationIdField;
        private string OperationTypeField;
        private string RelationshipGroupTypeField;
        private string RelationshipIdField;
        private string ResultField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        private int StartTimeField;
        private global::System.Nullable<decimal> TransferSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TransferSizeSpecified;
        /// <summary>
        /// Additional information about the event.
        /// </summary>
        [XmlElement("additional-info")]
        public string AdditionalInfo {
            // SnapmirrorHistoryGet also uses this type as its desired-attributes mask, so the same
            // shape is both a query template and a returned record.
            get {
                return this.AdditionalInfoField;
            }
            set {
                this.AdditionalInfoField = value;
            }
        }
        
        /// <summary>
        /// Base destination location for this SnapMirror
        /// relationship.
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
        /// Destination volume for this SnapMirror
        /// relationship.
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
        /// Destination Vserver for this SnapMirror
        /// relationship.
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
        /// Time when this operation ended.
        /// </summary>
        [XmlElement("end-time")]
        public int EndTime {
            // This is a plain int, not nullable, so an unset or unread value is 0 rather than
            // null. A 0 here cannot be told apart from an absent element.
            get {
                return this.EndTimeField;
            }
            set {
                this.EndTimeField = value;
            }
        }
        
        /// <summary>
        /// Unique id of the operation that is in progress.
        /// </summary>
        [XmlElement("operation-id")]
        public string OperationId {
            // This is the same identifier that SnapmirrorHistoryGet.OperationId filters on.
            get {
                return this.OperationIdField;
            }
            set {
                this.OperationIdField = value;
            }
        }
        
        /// <summary>
        /// Type of the operation that is in progress.
        /// </summary>
        [XmlElement("operation-type")]
        public string OperationType {
            get {
                return this.OperationTypeField;
            }
            set {
                this.OperationTypeField = value;
            }
        }
        
        /// <summary>
        /// Relationship group type.
        /// </summary>
        [XmlElement("relationship-group-type")]
        public string RelationshipGroupType {
            get {
                return this.RelationshipGroupTypeField;
            }
            set {
                this.RelationshipGroupTypeField = value;
            }
        }
        
        /// <summary>
        /// Relationship Id for this SnapMirror relationship.
        /// This is an Uuid.
        /// </summary>
        [XmlElement("relationship-id")]
        public string RelationshipId {
            // Kept as the raw string; no Guid conversion happens in this class.
            get {
                return this.RelationshipIdField;
            }
            set {
                this.RelationshipIdField = value;
            }
        }
        
        /// <summary>
        /// Result of this operation.
        /// </summary>
        [XmlElement("result")]
        public string Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        /// <summary>
        /// Source location for this SnapMirror relationship.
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
        /// Source volume for this SnapMirror relationship.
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
        /// Source Vserver for this SnapMirror relationship.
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
        /// Time when this operation started.
        /// </summary>
        [XmlElement("start-time")]
        public int StartTime {
            // Like EndTime, this is a non-nullable int, so it defaults to 0 and is never null.
            get {
                return this.StartTimeField;
            }
            set {
                this.StartTimeField = value;
            }
        }
        
        /// <summary>
        /// Size of the transfer (bytes).
        /// </summary>
        [XmlElement("transfer-size")]
        public global::System.Nullable<decimal> TransferSize {
            // Uses decimal rather than long, so byte counts beyond the range of long still fit.
            get {
                return this.TransferSizeField;
            }
            set {
                this.TransferSizeField = value;
                // Any assignment, null included, sets TransferSizeSpecified.
                this.TransferSizeSpecified = true;
            }
        }
    }
}
