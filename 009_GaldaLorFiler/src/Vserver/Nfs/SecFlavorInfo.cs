/*
 * Serializable sec-flavor-info element holding a single flavor string; it derives from
 * NaSerializable rather than NaApi.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nfs
{
	[XmlRoot("sec-flavor-info")]
	public partial class SecFlavorInfo : NaSerializable
	{
		private string FlavorField;
		[XmlElement("flavor")]
		public string Flavor
		{
			get { return FlavorField; }
			set { FlavorField = value; }
		}
	}
}
