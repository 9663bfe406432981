/*
 * Empty reply type for system-node-modify, adding no elements to ApiResult.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.System
{
	[XmlRoot("results")]
	public class SystemNodeModifyResult : ApiResult
	{
	}
}
