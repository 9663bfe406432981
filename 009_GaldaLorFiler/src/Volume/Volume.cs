/*
 * Pairs the volume-move-status request, which has an optional verbose flag and a source volume,
 * with a reply that lists VolMoveStatusInfo entries.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Volume
{
	[XmlRoot("volume-move-status")]
	public partial class VolumeMoveStatus : NaApi<VolumeMoveStatusResult>
	{
		private bool? IsVerboseField;
		/// <summary>
		/// is-verbose is sent only once IsVerbose has been assigned, because that assignment raises
		/// this flag.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVerboseSpecified;
		private string SourceVolumeField;
		[XmlElement("is-verbose")]
		public bool? IsVerbose
		{
			get { return this.IsVerboseField; }
			set { this.IsVerboseField = value; this.IsVerboseSpecified = true; }
		}

		[XmlElement("source-volume")]
		public string SourceVolume
		{
			get { return this.SourceVolumeField; }
			set { this.SourceVolumeField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class VolumeMoveStatusResult : ApiResult
	{
		/// <summary>
		/// Read from a status wrapper that holds one vol-move-status-info element per entry.
		/// </summary>
		private VolMoveStatusInfo[] StatusField;
		[XmlArray("status")]
		[XmlArrayItem("vol-move-status-info")]
		public VolMoveStatusInfo[] Status
		{
			get { return this.StatusField; }
			set { this.StatusField = value; }
		}
	}
}
