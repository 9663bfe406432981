namespace GaldaLor.Filer.Snapshot {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the snapshot-restore-file element, which extends NaApi.
    /// </summary>
    [XmlRoot("snapshot-restore-file")]
    public partial class SnapshotRestoreFile : NaApi<SnapshotRestoreFileResult> {
        private String PathField;
        private String RestorePathField;
        private String SnapshotField;
        private String SnapshotInstanceUuidField;
        private Nullable<Boolean> SpaceEfficientSplitDisabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceEfficientSplitDisabledSpecified;

        /// <summary>
        /// Initializes a new instance of the SnapshotRestoreFile class.
        /// </summary>
        public SnapshotRestoreFile() {
        }

        /// <summary>
        /// Gets or sets the path value for this snapshot-restore-file.
        /// </summary>
        [XmlElement("path")]
        public String Path {
            // Path and restore-path are separate elements. Each one is sent only when it is not
            // null.
            get { return PathField; }
            set { this.PathField = value; }
        }
        /// <summary>
        /// Gets or sets the restore-path value for this snapshot-restore-file.
        /// </summary>
        [XmlElement("restore-path")]
        public String RestorePath {
            get { return RestorePathField; }
            set { this.RestorePathField = value; }
        }
        /// <summary>
        /// Gets or sets the snapshot value for this snapshot-restore-file.
        /// </summary>
        [XmlElement("snapshot")]
        public String Snapshot {
            // The snapshot name and its instance uuid are separate strings, and nothing here
            // checks that they agree.
            get { return SnapshotField; }
            set { this.SnapshotField = value; }
        }
        /// <summary>
        /// Gets or sets the snapshot-instance-uuid value for this snapshot-restore-file.
        /// </summary>
        [XmlElement("snapshot-instance-uuid")]
        public String SnapshotInstanceUuid {
            // The uuid is kept as text and is not parsed as a Guid.
            get { return SnapshotInstanceUuidField; }
            set { this.SnapshotInstanceUuidField = value; }
        }
        /// <summary>
        /// Gets or sets the space-efficient-split-disabled value for this snapshot-restore-file.
        /// </summary>
        [XmlElement("space-efficient-split-disabled")]
        public Nullable<Boolean> SpaceEfficientSplitDisabled {
            get { return SpaceEfficientSplitDisabledField; }
            set {
                // Only this member of the request sets a Specified flag. Any assignment, including
                // null, sets it.
                this.SpaceEfficientSplitDisabledField = value;
                SpaceEfficientSplitDisabledSpecified = true;
            }
        }
    }

    /// <summary>
    /// Represents the snapshot-restore-file results element, which extends ApiResult.
    /// </summary>
    [XmlRoot("results")]
    public class SnapshotRestoreFileResult : ApiResult {

        /// <summary>
        /// Initializes a new instance of the SnapshotRestoreFileResult class.
        /// </summary>
        public SnapshotRestoreFileResult() {
        }
    }
}
