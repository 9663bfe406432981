/*
 * Empty reply type, rooted at results, for the perf archive config modify call.
 */
namespace GaldaLor.Filer.Cluster.Perf
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public class PerfArchiveConfigModifyResult : ApiResult
	{
	}
}
