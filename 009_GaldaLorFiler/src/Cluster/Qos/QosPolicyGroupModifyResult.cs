namespace GaldaLor.Filer.Cluster.Qos {
	/// <summary>
	/// Modify the attributes of a policy group.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public partial class QosPolicyGroupModifyResult : ApiResult {
	}
}
