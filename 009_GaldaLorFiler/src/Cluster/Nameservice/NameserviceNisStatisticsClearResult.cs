/*
 * Empty reply type for the NIS statistics clear call, built on ApiResult.
 */
namespace GaldaLor.Filer.Cluster.Nameservice
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public class NameserviceNisStatisticsClearResult : ApiResult
	{
	}
}
