using System;

namespace GaldaLor.Filer.Vserver.Snapshot
{
	using System = global::System;
	//Details about a snapshot reserve.
	[System.Xml.Serialization.XmlRoot("snapshot-reserve-detail-info")]
	public partial class SnapshotReserveDetailInfo : NaSerializable
	{
		private Nullable<long> PercentageField;
		private Nullable<long> SizeField;
		private string VolumeField;
		///<summary>
		///The percentage of pre-committed space. 100% means the entire
		///space is being used.
		/// </summary>
		[System.Xml.Serialization.XmlElement("percentage")]
		public Nullable<long> Percentage
		{
			get { return PercentageField; }
			// A missing element leaves these null. Unlike request fields, these setters raise no
			// Specified flag.
			set { PercentageField = value; }
		}

		///<summary>
		///The amount of pre-committed space, in Kilobytes.
		/// </summary>
		[System.Xml.Serialization.XmlElement("size")]
		public Nullable<long> Size
		{
			get { return SizeField; }
			set { SizeField = value; }
		}

		///<summary>
		///The volume name.
		/// </summary>
		[System.Xml.Serialization.XmlElement("volume")]
		public string Volume
		{
			get { return VolumeField; }
			set { VolumeField = value; }
		}
	}
}
