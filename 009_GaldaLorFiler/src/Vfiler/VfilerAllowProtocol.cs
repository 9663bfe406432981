/*
 * Builds the vfiler-allow-protocol request from a vfiler name and a protocol string, and reads
 * back a result class that declares no members. Either string is written only when it is non-null.
 */
namespace GaldaLor.Filer.Vfiler {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("vfiler-allow-protocol")]
	public partial class VfilerAllowProtocol : NaApi<VfilerAllowProtocolResult> {
		private string ProtocolField;
		private string VfilerField;
		[XmlElement("protocol")]
		public string Protocol {
			get { return ProtocolField; }
			set { ProtocolField = value; }
		}

		[XmlElement("vfiler")]
		public string Vfiler {
			get { return VfilerField; }
			set { VfilerField = value; }
		}
	}

	[XmlRoot("results")]
	public class VfilerAllowProtocolResult : ApiResult {
	}
}
