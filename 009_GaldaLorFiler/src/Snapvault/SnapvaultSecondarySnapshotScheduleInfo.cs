namespace GaldaLor.Filer.Snapvault {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the snapvault-secondary-snapshot-schedule-info element, which extends NaSerialziable.
    /// </summary>
    [XmlRoot("snapvault-secondary-snapshot-schedule-info")]
    public partial class SnapvaultSecondarySnapshotScheduleInfo : NaSerializable {
        private Nullable<Boolean> IsAutoUpdateField;
        private SnapvaultScheduleOptions OptionsField;
        private String PreserveSnapshotsField;
        private Nullable<Int32> RetentionCountField;
        private SnapvaultScheduleInfo ScheduleField;
        private String ScheduleNameField;
        private String VolumeNameField;
        private Nullable<Int32> WarnAtCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WarnAtCountSpecified;

        /// <summary>
        /// Initializes a new instance of the SnapvaultSecondarySnapshotScheduleInfo class.
        /// </summary>
        public SnapvaultSecondarySnapshotScheduleInfo() {
        }

        /// <summary>
        /// Gets or sets the is-auto-update value for this snapvault-secondary-snapshot-schedule-info.
        /// </summary>
        [XmlElement("is-auto-update")]
        public Nullable<Boolean> IsAutoUpdate {
            get { return IsAutoUpdateField; }
            set { this.IsAutoUpdateField = value; }
        }
        /// <summary>
        /// Gets or sets the options value for this snapvault-secondary-snapshot-schedule-info.
        /// </summary>
        [XmlElement("options")]
        public SnapvaultScheduleOptions Options {
            // Nested options record, written as one options element. It is omitted when null.
            get { return OptionsField; }
            set { this.OptionsField = value; }
        }
        /// <summary>
        /// Gets or sets the preserve-snapshots value for this snapvault-secondary-snapshot-schedule-info.
        /// </summary>
        [XmlElement("preserve-snapshots")]
        public String PreserveSnapshots {
            // Kept as a string rather than a Boolean, so values other than true or false pass
            // through.
            get { return PreserveSnapshotsField; }
            set { this.PreserveSnapshotsField = value; }
        }
        /// <summary>
        /// Gets or sets the retention-count value for this snapvault-secondary-snapshot-schedule-info.
        /// </summary>
        [XmlElement("retention-count")]
        public Nullable<Int32> RetentionCount {
            // Int32 with no Specified flag. Reading a count above 2,147,483,647 fails.
            get { return RetentionCountField; }
            set { this.RetentionCountField = value; }
        }
        /// <summary>
        /// Gets or sets the schedule value for this snapvault-secondary-snapshot-schedule-info.
        /// </summary>
        [XmlElement("schedule")]
        public SnapvaultScheduleInfo Schedule {
            // The schedule is a nested record, while schedule-name is a separate string.
            get { return ScheduleField; }
            set { this.ScheduleField = value; }
        }
        /// <summary>
        /// Gets or sets the schedule-name value for this snapvault-secondary-snapshot-schedule-info.
        /// </summary>
        [XmlElement("schedule-name")]
        public String ScheduleName {
            get { return ScheduleNameField; }
            set { this.ScheduleNameField = value; }
        }
        /// <summary>
        /// Gets or sets the volume-name value for this snapvault-secondary-snapshot-schedule-info.
        /// </summary>
        [XmlElement("volume-name")]
        public String VolumeName {
            get { return VolumeNameField; }
            set { this.VolumeNameField = value; }
        }
        /// <summary>
        /// Gets or sets the warn-at-count value for this snapvault-secondary-snapshot-schedule-info.
        /// </summary>
        [XmlElement("warn-at-count")]
        public Nullable<Int32> WarnAtCount {
            // Int32 as well, so a value outside the Int32 range fails on read.
            get { return WarnAtCountField; }
            set {
                // Only warn-at-count marks a Specified flag in this record. Any assignment sets
                // it, and null does too.
                this.WarnAtCountField = value;
                WarnAtCountSpecified = true;
            }
        }
    }
}
