/*
 * Empty reply type, rooted at results, for the auto configuration enable call.
 */
namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public class ServiceProcessorAutoConfigurationEnableResult : ApiResult
	{
	}
}
