/*
 * Request serialized as snapshot-restore-volume with three string elements: snapshot,
 * snapshot-instance-uuid and volume. Each is written only when non-null, and the reply type is
 * SnapshotRestoreVolumeResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapshot
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="snapshot-restore-volume")]
    [Serializable()]
    public class SnapshotRestoreVolume : GaldaLor.NaApi<GaldaLor.Filer.Snapshot.SnapshotRestoreVolumeResult>
    {
        [XmlElement("snapshot")]
        public string Snapshot { get; set; }

        [XmlElement("snapshot-instance-uuid")]
        public string SnapshotInstanceUuid { get; set; }

        [XmlElement("volume")]
        public string Volume { get; set; }
    }
}
