namespace GaldaLor.Filer.Snapvault {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the snapvault-secondary-initiate-snapshot-create element, which extends NaApi.
    /// </summary>
    [XmlRoot("snapvault-secondary-initiate-snapshot-create")]
    public partial class SnapvaultSecondaryInitiateSnapshotCreate : NaApi<SnapvaultSecondaryInitiateSnapshotCreateResult> {
        private Nullable<Boolean> LockBackingSnapshotField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LockBackingSnapshotSpecified;
        private SnapvaultSnapcreateOptions OptionsField;
        private String ScheduleNameField;
        private String VolumeNameField;

        /// <summary>
        /// Initializes a new instance of the SnapvaultSecondaryInitiateSnapshotCreate class.
        /// </summary>
        public SnapvaultSecondaryInitiateSnapshotCreate() {
        }

        /// <summary>
        /// Gets or sets the lock-backing-snapshot value for this snapvault-secondary-initiate-snapshot-create.
        /// </summary>
        [XmlElement("lock-backing-snapshot")]
        public Nullable<Boolean> LockBackingSnapshot {
            get { return LockBackingSnapshotField; }
            set {
                // Every assignment, null included, sets the Specified flag the serializer checks
                // for lock-backing-snapshot. This setter never clears it.
                this.LockBackingSnapshotField = value;
                LockBackingSnapshotSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the options value for this snapvault-secondary-initiate-snapshot-create.
        /// </summary>
        [XmlElement("options")]
        public SnapvaultSnapcreateOptions Options {
            // Nested options record. A null reference omits the options element.
            get { return OptionsField; }
            set { this.OptionsField = value; }
        }
        /// <summary>
        /// Gets or sets the schedule-name value for this snapvault-secondary-initiate-snapshot-create.
        /// </summary>
        [XmlElement("schedule-name")]
        public String ScheduleName {
            // Schedule and volume names are plain strings. Nothing here checks that the named
            // schedule or volume exists.
            get { return ScheduleNameField; }
            set { this.ScheduleNameField = value; }
        }
        /// <summary>
        /// Gets or sets the volume-name value for this snapvault-secondary-initiate-snapshot-create.
        /// </summary>
        [XmlElement("volume-name")]
        public String VolumeName {
            // A null volume name leaves the element out of the request.
            get { return VolumeNameField; }
            set { this.VolumeNameField = value; }
        }
    }

    /// <summary>
    /// Represents the snapvault-secondary-initiate-snapshot-create results element, which extends ApiResult.
    /// </summary>
    [XmlRoot("results")]
    public class SnapvaultSecondaryInitiateSnapshotCreateResult : ApiResult {

        /// <summary>
        /// Initializes a new instance of the SnapvaultSecondaryInitiateSnapshotCreateResult class.
        /// </summary>
        public SnapvaultSecondaryInitiateSnapshotCreateResult() {
        }
    }
}
