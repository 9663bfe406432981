namespace GaldaLor.Filer.Cluster.Net {
	/// <summary>
	/// Delete an interface.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public partial class NetInterfaceDeleteResult : ApiResult {
	}
}
