using GaldaLor.Filer.Vserver.Nameservice;

namespace GaldaLor.Filer.Vserver.Nameservice {
	/// <summary>
	/// Construct an instance of this class to use as the results of NameserviceDnsStatisticsClear.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public class NameserviceDnsStatisticsClearResult : GaldaLor.ApiResult {
	}
}
