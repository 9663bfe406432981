/*
 * Pairs a request for snapshot schedules with its reply for XmlSerializer. The request names one
 * volume. The reply gives an array of schedule entries.
 */
namespace GaldaLor.Filer.Snapvault {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapvault-secondary-snapshot-schedule-list-info")]
    public partial class SnapvaultSecondarySnapshotScheduleListInfo : NaApi<SnapvaultSecondarySnapshotScheduleListInfoResult> {
        /// <summary>
        /// When the volume name is null, XmlSerializer leaves it out of the request.
        /// </summary>
        private string VolumeNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("volume-name")]
        public string VolumeName {
            get {
                return this.VolumeNameField;
            }
            set {
                this.VolumeNameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapvaultSecondarySnapshotScheduleListInfoResult : ApiResult {
        private SnapvaultSecondarySnapshotScheduleInfo[] SnapshotSchedulesField;
        
        /// <summary>
        /// The reply wraps the entries in snapshot-schedules, one
        /// snapvault-secondary-snapshot-schedule-info child per entry. The array is null when the
        /// wrapper is absent and empty when it has no children.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("snapshot-schedules")]
        [System.Xml.Serialization.XmlArrayItemAttribute("snapvault-secondary-snapshot-schedule-info")]
        public SnapvaultSecondarySnapshotScheduleInfo[] SnapshotSchedules {
            get {
                return this.SnapshotSchedulesField;
            }
            set {
                this.SnapshotSchedulesField = value;
            }
        }
    }
}
