/*
 * Wraps the vfiler-stop request, which names one vfiler, and pairs it with a result class that
 * declares no members.
 */
namespace GaldaLor.Filer.Vfiler {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("vfiler-stop")]
	public partial class VfilerStop : NaApi<VfilerStopResult> {
		private string VfilerField;
		[XmlElement("vfiler")]
		public string Vfiler {
			get { return VfilerField; }
			set { VfilerField = value; }
		}
	}

	[XmlRoot("results")]
	public class VfilerStopResult : ApiResult {
	}
}
