namespace GaldaLor.Filer.Aggr
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	/// AggregateSpaceInfo
	///</summary>
	[XmlRoot("aggregate-space-info")]
	public partial class AggregateSpaceInfo : NaSerializable
	{
		private FsSpaceInfo AggregateSpaceField;
		private SnapshotSpaceInfo SnapshotSpaceField;
		#region Public Properties
		/// <summary>
		///Space info for active aggregate.
		///</summary>
		[XmlElement("aggregate-space")]
		public FsSpaceInfo AggregateSpace
		{
			// This element reuses FsSpaceInfo, so the same mix of byte, kilobyte and inode units
			// applies to its fields.
			get { return this.AggregateSpaceField; }
			set { this.AggregateSpaceField = value; }
		}
		
		/// <summary>
		///Space used by snapshots.
		///</summary>
		[XmlElement("snapshot-space")]
		public SnapshotSpaceInfo SnapshotSpace
		{
			// Space used by snapshots is reported separately from AggregateSpace.
			get { return this.SnapshotSpaceField; }
			set { this.SnapshotSpaceField = value; }
		}

		#endregion
	}
}
