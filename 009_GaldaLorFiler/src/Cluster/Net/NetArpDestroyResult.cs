namespace GaldaLor.Filer.Cluster.Net {
	/// <summary>
	/// Destroy an existing ARP entry.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public partial class NetArpDestroyResult : ApiResult {
	}
}
