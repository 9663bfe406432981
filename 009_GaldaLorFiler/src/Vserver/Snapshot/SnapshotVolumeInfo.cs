/*
 * Request serialized as snapshot-volume-info with one volume string. Its reply type,
 * SnapshotVolumeInfoResult, returns size-available.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Snapshot;

namespace GaldaLor.Filer.Vserver.Snapshot
{
	/// <remarks/>
	[XmlRoot("snapshot-volume-info")]
	public partial class SnapshotVolumeInfo : NaApi<SnapshotVolumeInfoResult>
	{
		private string VolumeField;

		/// <remarks/>
		[XmlElement("volume")]
		public string Volume
		{
			get
			{
				return this.VolumeField;
			}
			set
			{
			    this.VolumeField = value;
			}
		}
	}
}
