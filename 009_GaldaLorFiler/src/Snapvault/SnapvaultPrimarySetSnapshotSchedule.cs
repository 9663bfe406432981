namespace GaldaLor.Filer.Snapvault {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Sets snapshot schedule for a given primary qtree.
    /// </summary>
    [XmlRoot("snapvault-primary-set-snapshot-schedule")]
    public partial class SnapvaultPrimarySetSnapshotSchedule : NaApi<SnapvaultPrimarySetSnapshotScheduleResult> {
        private SnapvaultPrimarySnapshotScheduleInfo SnapshotScheduleField;
        
        /// <summary>
        /// Defines the schedule that the snapshots will follow.
        /// </summary>
        [XmlElement("snapshot-schedule")]
        public SnapvaultPrimarySnapshotScheduleInfo SnapshotSchedule {
            get {
                return this.SnapshotScheduleField;
            }
            set {
                // Null omits the snapshot-schedule element. The object reference is stored as
                // given.
                this.SnapshotScheduleField = value;
            }
        }
    }
    
    /// <summary>
    /// The output of snapvault-primary-set-snapshot-schedule.
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapvaultPrimarySetSnapshotScheduleResult : ApiResult {
    }
}
