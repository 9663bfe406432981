/*
 * Sends volume-move-abort, naming the source volume of a move; the paired result class declares no
 * members.
 */
namespace GaldaLor.Filer.Volume {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("volume-move-abort")]
	public partial class VolumeMoveAbort : NaApi<VolumeMoveAbortResult> {
		private string SourceVolumeField;
		[XmlElement("source-volume")]
		public string SourceVolume {
			get { return SourceVolumeField; }
			set { SourceVolumeField = value; }
		}
	}

	[XmlRoot("results")]
	public class VolumeMoveAbortResult : ApiResult {
	}
}
