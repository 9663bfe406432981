/*
 * Request serialized as volume-autosize-get with one volume string. Its reply,
 * VolumeAutosizeGetResult, holds the autosize settings that are read back.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Volume;

namespace GaldaLor.Filer.Vserver.Volume
{
	/// <remarks/>
	[XmlRoot("volume-autosize-get")]
	public partial class VolumeAutosizeGet : NaApi<VolumeAutosizeGetResult>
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
