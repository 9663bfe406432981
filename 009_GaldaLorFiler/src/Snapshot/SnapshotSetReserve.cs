/*
 * Request written as a snapshot-set-reserve element with a volume name and a percentage. The NaApi
 * argument pairs it with SnapshotSetReserveResult.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapshot
{
	[global::System.Xml.Serialization.XmlRootAttribute("snapshot-set-reserve")]
	public partial class SnapshotSetReserve : NaApi <GaldaLor.Filer.Snapshot.SnapshotSetReserveResult >
	{
		/// <summary>
		/// There is no range check on the percentage and no Specified flag; any long is carried as
		/// given.
		/// </summary>
		private Nullable<long> PercentageField;
		private string VolumeField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("percentage")]
		public Nullable<long> Percentage	
		{
			get { return this.PercentageField; }
			set { this.PercentageField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("volume")]
		public string Volume
		{
			get { return this.VolumeField; }
			set { this.VolumeField = value; }
		}
	}
}
