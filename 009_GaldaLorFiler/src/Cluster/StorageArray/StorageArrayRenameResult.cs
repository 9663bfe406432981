/*
 * Declares no members; the reply maps only onto ApiResult's own members.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageArray {
	[XmlRoot("results")]
	public class StorageArrayRenameResult : ApiResult {
	}
}
