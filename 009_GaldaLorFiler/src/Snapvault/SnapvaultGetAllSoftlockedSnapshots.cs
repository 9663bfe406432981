using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
    /// <summary>
    /// Gets the list of snapshots which are marked as soft-locked for SnapVault<br>
    /// </summary>
    [XmlRoot("snapvault-get-all-softlocked-snapshots")]
    public class SnapvaultGetAllSoftlockedSnapshots : NaApi<SnapvaultGetAllSoftlockedSnapshotsResult>
    {
        /// <summary>
        /// volume name
        /// </summary>
        [XmlElement("volume")]
        public string Volume { get; set; }
    }

    [XmlRoot("results")]
    public class SnapvaultGetAllSoftlockedSnapshotsResult : ApiResult
    {
        /// <summary>
        /// Each snapshot name is a bare "snapshot-name" string element. The array is null when the
        /// wrapper is missing.
        /// </summary>
        [XmlArray("snapshot-list")]
        [XmlArrayItem("snapshot-name")]
        public string[] SnapshotList { get; set; }
    }
}
