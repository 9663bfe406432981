/*
 * Reply shape for volume-get-language carrying four strings: the language, its code, and the NFS
 * and OEM character set names, each from its own element.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class VolumeGetLanguageResult : ApiResult
	{
		/// <summary>
		/// Language and LanguageCode are filled independently; nothing here derives one from the
		/// other or checks that they match.
		/// </summary>
		private string LanguageField;
		private string LanguageCodeField;
		private string NfsCharacterSetField;
		private string OemCharacterSetField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("language")]
		public string Language
		{
			get { return this.LanguageField; }
			set { this.LanguageField = value; }
		}
		[global::System.Xml.Serialization.XmlElementAttribute("language-code")]
		public string LanguageCode
		{
			get { return this.LanguageCodeField; }
			set { this.LanguageCodeField = value; }
		}
		[global::System.Xml.Serialization.XmlElementAttribute("nfs-character-set")]
		public string NfsCharacterSet
		{
			get { return this.NfsCharacterSetField; }
			set { this.NfsCharacterSetField = value; }
		}
		/// <summary>
		/// Null when oem-character-set is absent, as with every string here.
		/// </summary>
		[global::System.Xml.Serialization.XmlElementAttribute("oem-character-set")]
		public string OemCharacterSet
		{
			get { return this.OemCharacterSetField; }
			set { this.OemCharacterSetField = value; }
		}
	}
}
