namespace GaldaLor.Filer.Snapshot {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Delete a snapshot.
    /// </summary>
    [XmlRoot("snapshot-delete")]
    public partial class SnapshotDelete : NaApi<SnapshotDeleteResult> {
        private string SnapshotField;
        private string SnapshotInstanceUuidField;
        private string VolumeField;
        
        /// <summary>
        /// The name of the snapshot being deleted. If the 'snapshot-name' is
        /// specified, the delete fails if the snapshot is busy. This
        /// input is mutually exclusive with the 'snapshot-instance-uuid'
        /// input.
        /// </summary>
        [XmlElement("snapshot", IsNullable=false)]
        public string Snapshot {
            get {
                return this.SnapshotField;
            }
            set {
                // Mutually exclusive with SnapshotInstanceUuid, so set one and leave the other
                // null so its element is omitted. Deleting by name fails if the snapshot is busy.
                this.SnapshotField = value;
            }
        }
        
        /// <summary>
        /// The UUID of the snapshot which is being deleted. If
        /// the 'snapshot-instance-uuid' is specified, the delete fails
        /// when the snapshot has dependencies on it or the busy bit is
        /// set. This input is mutually exclusive with the 'snapshot' input.
        /// </summary>
        [XmlElement("snapshot-instance-uuid", IsNullable=false)]
        public string SnapshotInstanceUuid {
            get {
                return this.SnapshotInstanceUuidField;
            }
            set {
                // Deleting by UUID fails when the busy bit is set and also when anything depends
                // on the snapshot.
                this.SnapshotInstanceUuidField = value;
            }
        }
        
        /// <summary>
        /// The name of the volume containing the snapshot.
        /// </summary>
        [XmlElement("volume", IsNullable=false)]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                // The volume that holds the snapshot. It is needed to resolve both the name and
                // the UUID.
                this.VolumeField = value;
            }
        }
    }
    
    [XmlRoot("results")]
    public partial class SnapshotDeleteResult : ApiResult {
    }
}
