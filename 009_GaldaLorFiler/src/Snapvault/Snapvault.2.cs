using System.Xml.Serialization;
///
/// GaldaLor.Filer.Snapvault
///
namespace GaldaLor.Filer.Snapvault {
    ///
    /// snapvault-snapshot-schedule-status-info
    ///
    [XmlRoot("snapvault-snapshot-schedule-status-info")]
    public class SnapvaultSnapshotScheduleStatusInfo : NaSerializable {
        /// schedule-name info
        [XmlElement("schedule-name")]
        public string ScheduleName { get; set; }

        /// status info
        [XmlElement("status")]
        public string Status { get; set; }

        /// volume-name info
        [XmlElement("volume-name")]
        public string VolumeName { get; set; }
    }
    ///
    /// snapvault-secondary-destinations-list-info
    ///
    [XmlRoot("snapvault-secondary-destinations-list-info")]
    public class SnapvaultSecondaryDestinationsListInfo : NaApi<SnapvaultSecondaryDestinationsListInfoResult> {
        /// source-path element
        [XmlElement("source-path")]
        public string SourcePath { get; set; }
    }
    ///
    /// snapvault-secondary-destinations-list-info result
    ///
    [XmlRoot("results")]
    public class SnapvaultSecondaryDestinationsListInfoResult : ApiResult {
        /// destinations info
        [XmlArray("destinations")]
        [XmlArrayItem("snapvault-destination-info")]
        public SnapvaultDestinationInfo[] Destinations { get; set; }
    }
    ///
    /// snapvault-secondary-delete-relationship
    ///
    [XmlRoot("snapvault-secondary-delete-relationship")]
    public class SnapvaultSecondaryDeleteRelationship : NaApi<SnapvaultSecondaryDeleteRelationshipResult> {
        /// secondary-path element
        [XmlElement("secondary-path")]
        public string SecondaryPath { get; set; }
    }
    ///
    /// snapvault-secondary-delete-relationship result
    ///
    [XmlRoot("results")]
    public class SnapvaultSecondaryDeleteRelationshipResult : ApiResult {
    }
    ///
    /// snapvault-primary-snapshot-schedule-status-list-info
    ///
    [XmlRoot("snapvault-primary-snapshot-schedule-status-list-info")]
    public class SnapvaultPrimarySnapshotScheduleStatusListInfo : NaApi<SnapvaultPrimarySnapshotScheduleStatusListInfoResult> {
        /// volume-name element
        [XmlElement("volume-name")]
        public string VolumeName { get; set; }
    }
    ///
    /// snapvault-primary-snapshot-schedule-status-list-info result
    ///
    [XmlRoot("results")]
    public class SnapvaultPrimarySnapshotScheduleStatusListInfoResult : ApiResult {
        /// snapshot-schedule-status info
        [XmlArray("snapshot-schedule-status")]
        [XmlArrayItem("snapvault-snapshot-schedule-status-info")]
        public SnapvaultSnapshotScheduleStatusInfo[] SnapshotScheduleStatus { get; set; }
    }
    ///
    /// snapvault-primary-get-relationship-status
    ///
    [XmlRoot("snapvault-primary-get-relationship-status")]
    public class SnapvaultPrimaryGetRelationshipStatus : NaApi<SnapvaultPrimaryGetRelationshipStatusResult> {
        /// system-path element
        [XmlElement("system-path")]
        public string SystemPath { get; set; }
    }
    ///
    /// snapvault-primary-get-relationship-status result
    ///
    [XmlRoot("results")]
    public class SnapvaultPrimaryGetRelationshipStatusResult : ApiResult {
        /// status info
        [XmlArray("status")]
        [XmlArrayItem("snapvault-status-info")]
        public SnapvaultStatusInfo[] Status { get; set; }
    }
    ///
    /// snapvault-primary-abort-snapshot-create
    ///
    [XmlRoot("snapvault-primary-abort-snapshot-create")]
    public class SnapvaultPrimaryAbortSnapshotCreate : NaApi<SnapvaultPrimaryAbortSnapshotCreateResult> {
        /// schedule-name element
        [XmlElement("schedule-name")]
        public string ScheduleName { get; set; }

        /// volume-name element
        [XmlElement("volume-name")]
        public string VolumeName { get; set; }
    }
    ///
    /// snapvault-primary-abort-snapshot-create result
    ///
    [XmlRoot("results")]
    public class SnapvaultPrimaryAbortSnapshotCreateResult : ApiResult {
    }
}
