/*
 * Holds one minimum-disk-count and raid-type pair read from or written to a
 * min-aggr-disk-count-info element. Neither member has a Specified flag, so both are plain
 * pass-through properties.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("min-aggr-disk-count-info")]
	public partial class MinAggrDiskCountInfo : NaSerializable {
		private Nullable<int> MinimumDiskCountField;
		private string RaidTypeField;
		[XmlElement("minimum-disk-count")]
		public Nullable<int> MinimumDiskCount {
			get { return MinimumDiskCountField; }
			set { MinimumDiskCountField = value; }
		}

		[XmlElement("raid-type")]
		public string RaidType {
			get { return RaidTypeField; }
			set { RaidTypeField = value; }
		}
	}
}
