namespace GaldaLor.Filer.Cluster.Net {
	/// <summary>
	/// Destroy an existing IPv6 neighbor entry.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public partial class NetNdpActiveNeighborDestroyResult : ApiResult {
	}
}
