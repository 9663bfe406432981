using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Fcp {
	/// <summary>
	/// DEPRECATED:
	/// This API is deprecated as it is not required anymore in cDOT world.
	/// <b>Security Controls:</b> Only users with the "read" capability
	///  for the "NAS & SAN group commands" command directory can execute
	/// this API <br>
	/// Retrieves the CF mode for HA pair to support FCP traffic.
	/// </summary>
	[XmlRoot("fcp-get-cfmode")]
	public class FcpGetCfmode : NaApi<FcpGetCfmodeResult> {
	
	}
}
