namespace GaldaLor.Filer.Cluster.Net {
	/// <summary>
	/// Check the network connectivity using IPv6 probing, such as ICMP ECHO.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public partial class NetClusterPing6Result : ApiResult {
	}
}
