/*
 * Request lun-move-resume naming a job uuid string and an optional LUN index; the result class
 * adds nothing beyond ApiResult.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
	[XmlRoot("lun-move-resume")]
	public partial class LunMoveResume : NaApi<LunMoveResumeResult>
	{
		private string JobUuidField;
		private long? LunIndexField;
		/// <summary>
		/// Stays false until LunIndex is assigned, which keeps lun-index out of the XML.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
		[XmlElement("job-uuid")]
		public string JobUuid
		{
			get { return JobUuidField; }
			set { JobUuidField = value; }
		}

		[XmlElement("lun-index")]
		public long? LunIndex
		{
			get { return LunIndexField; }
			set { LunIndexField = value; LunIndexSpecified = true; }
		}
	}

	[XmlRoot("results")]
	public class LunMoveResumeResult : ApiResult
	{
	}
}
