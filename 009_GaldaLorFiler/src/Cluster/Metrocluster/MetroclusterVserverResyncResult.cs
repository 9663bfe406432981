/*
 * Reply read from the results element of a vserver resync; it adds nothing to ApiResult.
 */
namespace GaldaLor.Filer.Cluster.Metrocluster
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public class MetroclusterVserverResyncResult : ApiResult
	{
	}
}
