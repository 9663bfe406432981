using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Fcp {
	/// <summary>
	/// DEPRECATED:
	/// This API is deprecated as it is not required anymore in cDOT world.
	/// Results for fcp-get-cfmode API.
	/// </summary>
	[XmlRoot("results")]
	public partial class FcpGetCfmodeResult : ApiResult {
		private string FcpCfmodeField;
	
		/// <summary>
		/// This is the retrieved fcp config mode.
		/// </summary>
		[XmlElement("fcp-cfmode")]
		public string FcpCfmode {
			// Returned as a raw string. The call itself is deprecated and not needed on cDOT.
			get { return this.FcpCfmodeField; }
			set { this.FcpCfmodeField = value; }
		}
	}
}
