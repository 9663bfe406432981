/*
 * Request for snapvault-add-softlock that names a volume, a snapshot within it and the softlock
 * name, each written as an unqualified string element without validation. The results type adds no
 * members, so callers see only the ApiResult base for the outcome.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
    [XmlRoot("snapvault-add-softlock", Namespace = "")]
    public partial class SnapvaultAddSoftlock : NaApi<SnapvaultAddSoftlockResult>
    {
        private string SnapshotField;
        private string SoftlockNameField;
        private string VolumeField;
        [XmlElement("snapshot", Namespace = "")]
        public string Snapshot
        {
            get { return SnapshotField; }
            set { SnapshotField = value; }
        }
        [XmlElement("softlock-name", Namespace = "")]
        public string SoftlockName
        {
            get { return SoftlockNameField; }
            set { SoftlockNameField = value; }
        }
        [XmlElement("volume", Namespace = "")]
        public string Volume
        {
            get { return VolumeField; }
            set { VolumeField = value; }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public class SnapvaultAddSoftlockResult : ApiResult
    {
    }
}
