namespace GaldaLor.Filer.Cluster.Net {
	/// <summary>
	/// Deletes Default IPv6 Routers.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NetNdpDefaultRouterDeleteAllResult : ApiResult {
	}
}
