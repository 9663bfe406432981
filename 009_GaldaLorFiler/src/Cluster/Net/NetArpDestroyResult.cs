namespace GaldaLor.Filer.Cluster.Net {
	/// <summary>
	/// Destroy an existing ARP entry.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NetArpDestroyResult : ApiResult {
	}
}
