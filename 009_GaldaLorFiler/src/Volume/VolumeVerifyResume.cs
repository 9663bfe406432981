/*
 * Request written as a volume-verify-resume element naming one volume, paired with
 * VolumeVerifyResumeResult through the NaApi generic argument.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
	[global::System.Xml.Serialization.XmlRootAttribute("volume-verify-resume")]
	public partial class VolumeVerifyResume : NaApi <GaldaLor.Filer.Volume.VolumeVerifyResumeResult >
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
