using System.Xml.Serialization;
namespace GaldaLor.Filer.Snapshot
{
    /// <summary>
    /// Given a list of snapshots this API returns the size of the data blocks that are reclaimable if all of the specified snapshots were deleted. 
    /// </summary>
    [XmlRoot("snapshot-reclaimable-info")]
    public partial class SnapshotReclaimableInfo : NaApi<SnapshotReclaimableInfoResult>
    {
        private string[] SnapshotsField;
        private string VolumeField;
        /// <summary>
        /// Names of the snapshots whose combined reclaimable size is requested.
        /// </summary>
        [XmlArrayItem("snapshot-name")]
        [XmlArray("snapshots")]
        public string[] Snapshots
        {
            // One snapshot-name child per entry inside a snapshots wrapper. The result covers all
            // listed names together, not each one separately.
            get { return this.SnapshotsField;}
            set { this.SnapshotsField = value;}
        }
        
        /// <summary>
        /// Name of the volume on which the snapshots are present.
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            get { return this.VolumeField;}
            set { this.VolumeField = value;}
        }
        
    }

    ///<summary>Results for the snapshot-reclaimable-info API</summary>
    [XmlRoot("results")]
    public partial class SnapshotReclaimableInfoResult : ApiResult
    {
        private long? ReclaimableSizeField;
        /// <summary>
        /// Reclaimable size in the volume (in bytes), if specified set of snapshot are deleted.
        /// </summary>
        [XmlElement("reclaimable-size")]
        public long? ReclaimableSize
        {
            // A byte count held in a long. It is null when reclaimable-size is absent, since no
            // Specified flag accompanies it.
            get { return this.ReclaimableSizeField;}
            set { this.ReclaimableSizeField = value;}
        }
        
    }
}
