/*
 * Empty reply type, rooted at results, for the API service modify call.
 */
namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public class ServiceProcessorApiServiceModifyResult : ApiResult
	{
	}
}
