using System.Xml.Serialization;
namespace GaldaLor.Filer.Snapvault
{
    /// <summary>
    /// Delete snapshot schedule for specified volume.
    /// &lt;p>
    /// &lt;ul>
    /// &lt;li>&lt;b>Minimum API version:&lt;/b> 1.13&lt;/li>
    /// &lt;/ul>
    /// &lt;br>API version 1.13 applies to 7-Mode.&lt;br>
    /// </summary>
    [XmlRoot("snapvault-primary-delete-snapshot-schedule")]
    public partial class SnapvaultPrimaryDeleteSnapshotSchedule : NaApi<SnapvaultPrimaryDeleteSnapshotScheduleResult>
    {
        private string ScheduleNameField;
        private string VolumeNameField;
        /// <summary>
        /// Name of schedule to be deleted.
        /// </summary>
        [XmlElement("schedule-name")]
        public string ScheduleName
        {
            // Sent as given; null omits schedule-name, and no check here ties the name to
            // VolumeName.
            get { return this.ScheduleNameField;}
            set { this.ScheduleNameField = value;}
        }
        
        /// <summary>
        /// Name of the volume.
        /// </summary>
        [XmlElement("volume-name")]
        public string VolumeName
        {
            // Null omits volume-name.
            get { return this.VolumeNameField;}
            set { this.VolumeNameField = value;}
        }
        
    }

    ///<summary>Results for the snapvault-primary-delete-snapshot-schedule API</summary>
    [XmlRoot("results")]
    public partial class SnapvaultPrimaryDeleteSnapshotScheduleResult : ApiResult
    {
    }
}
