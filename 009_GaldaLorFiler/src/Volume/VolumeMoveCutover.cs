using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
	/// <summary>
	///  <p>Cuts over a given volume to the moved location. Required input is the name
	///  of the source volume that requires to be cut over to the destination.</p>
	/// </summary>
	[XmlRoot("volume-move-cutover")]
	public partial class VolumeMoveCutover : NaApi<VolumeMoveCutoverResult>
	{
		private int? CutoverWindowField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoverWindowSpecified;
		private string SourceVolumeField;
	
		/// <summary>
		///   Time in seconds for which the WAFL volume will remain frozen and clients
		///  will have a write latency. Type: int <br />
		///  
		/// </summary>
		[XmlElement("cutover-window")]
		public int? CutoverWindow
		{
			get
			{
				return CutoverWindowField;
			}
			set
			{
				CutoverWindowField = value;
				// In seconds, for which the volume stays frozen and client writes wait: 30 means
				// 30 seconds of write latency.
				CutoverWindowSpecified = true;
			}
		}		
		/// <summary>
		///   Source volume to cut over. Type: VolumeName <br />
		///  
		/// </summary>
		[XmlElement("source-volume")]
		public string SourceVolume
		{
			get
			{
				return SourceVolumeField;
			}
			set
			{
				// Required; names the source side of the move.
				SourceVolumeField = value;
			}
		}
	}

	/// <summary>
	/// Cutover returns no fields beyond those of ApiResult.
	/// </summary>
	[XmlRoot("results")]
	public class VolumeMoveCutoverResult : ApiResult
	{
	
	}
}
