/*
 * Reply for snapshot-volume-info. The size-available element under the results root is parsed as a
 * nullable decimal and stays null when that element is absent.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Snapshot;

namespace GaldaLor.Filer.Vserver.Snapshot
{
	/// <remarks/>
	[XmlRoot("results")]
	public partial class SnapshotVolumeInfoResult : ApiResult
	{
		private decimal? SizeAvailableField;

		/// <remarks/>
		[XmlElement("size-available")]
		public decimal? SizeAvailable
		{
			get
			{
				return this.SizeAvailableField;
			}
			set
			{
			    this.SizeAvailableField = value;
			}
		}
	}
}
