/*
 * Empty reply type, rooted at results, for the QoS policy group rename.
 */
namespace GaldaLor.Filer.Cluster.Qos
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public class QosPolicyGroupRenameResult : ApiResult
	{
	}
}
