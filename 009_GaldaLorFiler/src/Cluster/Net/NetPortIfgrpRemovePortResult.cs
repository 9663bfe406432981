namespace GaldaLor.Filer.Cluster.Net {
	/// <summary>
	/// Delete an interface group.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public partial class NetPortIfgrpRemovePortResult : ApiResult {
	}
}
