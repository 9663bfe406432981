/*
 * Empty reply for the split request; only ApiResult's members apply.
 */
namespace GaldaLor.Filer.Cluster.Net {
	using global::System.Xml.Serialization;

	[XmlRoot("results")]
	public class NetPortBroadcastDomainSplitResult : GaldaLor.ApiResult { 
	}
}
