/*
 * Serializable protocol-info record wrapping one protocol string, kept verbatim and null when the
 * element is absent.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("protocol-info")]
	public partial class ProtocolInfo : NaSerializable
	{
		private string ProtocolField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("protocol")]
		public string Protocol
		{
			get { return this.ProtocolField; }
			set { this.ProtocolField = value; }
		}
	}
}
