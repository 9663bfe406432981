using GaldaLor.Filer.Vserver.Net;

namespace GaldaLor.Filer.Vserver.Net {
	/// <summary>
	/// Construct an instance of this class to use as the results of NetDnsModify.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public class NetDnsModifyResult : GaldaLor.ApiResult {
	}
}
