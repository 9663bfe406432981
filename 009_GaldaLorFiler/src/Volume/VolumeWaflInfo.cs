namespace GaldaLor.Filer.Volume
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// This API reports the optional current value and default value of WAFL options
    /// related to volumes. These options are one per system. They control how WAFL
    /// handles volumes.
    /// </summary>
    [XmlRoot("volume-wafl-info")]
    public class VolumeWaflInfo : NaApi<VolumeWaflInfoResult>
    {
    }

    /// <summary>
    /// The Volume Wafl Info Result object
    /// </summary>
    [XmlRoot("results")]
    public partial class VolumeWaflInfoResult : ApiResult
    {
        private string ChecksumTypesField;
        private string DiskTypesField;
        private string RootVolumeField;
        private int? SnapshotsMaxField;
        /// <summary>
        /// The ChecksumTypes property
        /// </summary>
        [XmlElement("checksum-types")]
        public string ChecksumTypes
        {
            // The request type declares no members, so it writes an empty volume-wafl-info
            // element. All data arrives on this result.
            get { return this.ChecksumTypesField; }
            set { this.ChecksumTypesField = value; }
        }

        /// <summary>
        /// The DiskTypes property
        /// </summary>
        [XmlElement("disk-types")]
        public string DiskTypes
        {
            // Both type lists come back as single strings and are not split here.
            get { return this.DiskTypesField; }
            set { this.DiskTypesField = value; }
        }

        /// <summary>
        /// The RootVolume property
        /// </summary>
        [XmlElement("root-volume")]
        public string RootVolume
        {
            get { return this.RootVolumeField; }
            set { this.RootVolumeField = value; }
        }

        /// <summary>
        /// The SnapshotsMax property
        /// </summary>
        [XmlElement("snapshots-max")]
        public int? SnapshotsMax
        {
            get { return this.SnapshotsMaxField; }
            // Held as int?, and this setter raises no Specified flag.
            set { this.SnapshotsMaxField = value; }
        }
    }
}
