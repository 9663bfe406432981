namespace GaldaLor.Filer.Cluster.Net {
	/// <summary>
	/// Delete an interface.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NetInterfaceDeleteResult : ApiResult {
	}
}
