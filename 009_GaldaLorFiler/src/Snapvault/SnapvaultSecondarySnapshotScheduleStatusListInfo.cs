/*
 * Maps a request that sends a volume name and a reply listing SnapvaultSnapshotScheduleStatusInfo
 * entries.
 */
namespace GaldaLor.Filer.Snapvault {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapvault-secondary-snapshot-schedule-status-list-info")]
    public class SnapvaultSecondarySnapshotScheduleStatusListInfo : NaApi<SnapvaultSecondarySnapshotScheduleStatusListInfoResult> {
        
        private string volumeNameField;

        [System.Xml.Serialization.XmlElementAttribute("volume-name")]
        public string VolumeName {
            get {
                return this.volumeNameField;
            }
            set {
                this.volumeNameField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapvaultSecondarySnapshotScheduleStatusListInfoResult : ApiResult {
        
        /// <summary>
        /// Read from a snapshot-schedule-status wrapper whose items are
        /// snapvault-snapshot-schedule-status-info elements; the array stays null when the wrapper
        /// is absent, which a caller must tell apart from an empty list.
        /// </summary>
        private SnapvaultSnapshotScheduleStatusInfo[] snapshotScheduleStatusField;

        [System.Xml.Serialization.XmlArrayItemAttribute("snapvault-snapshot-schedule-status-info")]
        [System.Xml.Serialization.XmlArrayAttribute("snapshot-schedule-status")]
        public SnapvaultSnapshotScheduleStatusInfo[] SnapshotScheduleStatus {
            get {
                return this.snapshotScheduleStatusField;
            }
            set {
                this.snapshotScheduleStatusField = value;
            }
        }
    }
}
