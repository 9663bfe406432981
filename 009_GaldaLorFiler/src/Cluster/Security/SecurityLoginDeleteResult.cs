/*
 * Declares no members, so a results reply maps only onto what ApiResult declares.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Security {
	[XmlRoot("results")]
	public class SecurityLoginDeleteResult : ApiResult {
	}
}
