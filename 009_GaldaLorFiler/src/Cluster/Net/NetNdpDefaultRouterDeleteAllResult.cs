namespace GaldaLor.Filer.Cluster.Net {
	/// <summary>
	/// Deletes Default IPv6 Routers.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public partial class NetNdpDefaultRouterDeleteAllResult : ApiResult {
	}
}
