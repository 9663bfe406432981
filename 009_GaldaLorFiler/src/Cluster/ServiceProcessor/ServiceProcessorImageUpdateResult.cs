/*
 * Declares no members; the reply maps only onto ApiResult's own members.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ServiceProcessor {
	[XmlRoot("results")]
	public class ServiceProcessorImageUpdateResult : ApiResult {
	}
}
