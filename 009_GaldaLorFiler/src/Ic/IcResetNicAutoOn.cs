using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Ic {
	/// <summary>
	/// DEPRECATED:
	/// This API is deprecated as the NIC is part of IMP Plane now.
	///  This API is not supported on 7-mode filers.
	/// Enable Automatic NIC Failover
	/// </summary>
	[XmlRoot("ic-reset-nic-auto-on")]
	public class IcResetNicAutoOn : NaApi<IcResetNicAutoOnResult> {
	
	}
}
