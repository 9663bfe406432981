using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Ic {
	/// <summary>
	/// DEPRECATED:
	/// This API is deprecated as the NIC is part of IMP Plane now.
	///  This API is not supported on 7-mode filers.
	/// Results for ic-reset-nic-auto-off API.
	/// </summary>
	[XmlRoot("results")]
	public class IcResetNicAutoOffResult : ApiResult {
	
	}
}
