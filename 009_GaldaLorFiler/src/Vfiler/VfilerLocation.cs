/*
 * Serializable vfiler-location record pairing a filer string with a vfiler string, each read from
 * its own element and left null when that element is missing.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("vfiler-location")]
	public partial class VfilerLocation : NaSerializable
	{
		private string FilerField;
		private string VfilerField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("filer")]
		public string Filer
		{
			get { return this.FilerField; }
			set { this.FilerField = value; }
		}

		[global::System.Xml.Serialization.XmlElementAttribute("vfiler")]
		public string Vfiler
		{
			get { return this.VfilerField; }
			set { this.VfilerField = value; }
		}

	}
}
