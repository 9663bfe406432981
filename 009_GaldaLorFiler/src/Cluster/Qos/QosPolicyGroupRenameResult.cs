namespace GaldaLor.Filer.Cluster.Qos
{
	using System.Xml.Serialization;
	
	using GaldaLor;
	
	/// <summary>
	/// There are no fields; the outcome comes only from ApiResult.
	/// </summary>
	[XmlRoot("results")]
	public class QosPolicyGroupRenameResult : ApiResult
	{
	}
}
