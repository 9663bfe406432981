using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Fcport {
	/// <summary>
	/// Results for fcport-send-lip API.
	/// </summary>
	[XmlRoot("results")]
	public class FcportSendLipResult : ApiResult {
	
	}
}
