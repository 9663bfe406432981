/*
 * Sends volume-scrub-stop with a single name element and pairs it with a result class that
 * declares no members.
 */
namespace GaldaLor.Filer.Volume {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("volume-scrub-stop")]
	public partial class VolumeScrubStop : NaApi<VolumeScrubStopResult> {
		private string NameField;
		[XmlElement("name")]
		public string Name {
			get { return NameField; }
			set { NameField = value; }
		}
	}

	[XmlRoot("results")]
	public class VolumeScrubStopResult : ApiResult {
	}
}
