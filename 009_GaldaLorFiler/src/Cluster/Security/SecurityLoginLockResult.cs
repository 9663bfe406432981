/*
 * Adds no members; a results reply fills only ApiResult's own members.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Security {
	[XmlRoot("results")]
	public class SecurityLoginLockResult : ApiResult {
	}
}
