using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Fpolicy {
	/// <summary>
	/// Results for fpolicy-destroy-policy API.
	/// </summary>
	[XmlRoot("results")]
	public class FpolicyDestroyPolicyResult : ApiResult {
	
	}
}
