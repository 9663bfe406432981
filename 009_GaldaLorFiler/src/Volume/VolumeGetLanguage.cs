/*
 * Request written as a volume-get-language element naming one volume, paired with
 * VolumeGetLanguageResult through the NaApi generic argument.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
	[global::System.Xml.Serialization.XmlRootAttribute("volume-get-language")]
	public partial class VolumeGetLanguage : NaApi <GaldaLor.Filer.Volume.VolumeGetLanguageResult >
	{
		private string VolumeField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("volume")]
		public string Volume
		{
			get { return this.VolumeField; }
			set { this.VolumeField = value; }
		}
	}
}
