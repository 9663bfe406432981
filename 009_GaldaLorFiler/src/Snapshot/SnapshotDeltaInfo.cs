/*
 * Carries the snapshot-delta-info request, which names a volume and two snapshots as snapshot1 and
 * snapshot2. All three are plain strings with no Specified flags, so an unset one is null and is
 * not written.
 */
namespace GaldaLor.Filer.Snapshot {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("snapshot-delta-info")]
	public partial class SnapshotDeltaInfo : NaApi<SnapshotDeltaInfoResult> {
		private string Snapshot1Field;
		private string Snapshot2Field;
		private string VolumeField;
		[XmlElement("snapshot1")]
		public string Snapshot1 {
			get { return Snapshot1Field; }
			set { Snapshot1Field = value; }
		}

		[XmlElement("snapshot2")]
		public string Snapshot2 {
			get { return Snapshot2Field; }
			set { Snapshot2Field = value; }
		}

		[XmlElement("volume")]
		public string Volume {
			get { return VolumeField; }
			set { VolumeField = value; }
		}
	}
}
