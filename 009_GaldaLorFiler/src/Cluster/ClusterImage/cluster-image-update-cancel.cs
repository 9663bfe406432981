/*
 * Request and result for cluster-image-update-cancel, both without members; the result root is
 * named results.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.ClusterImage {
	[XmlRoot("cluster-image-update-cancel")]
	public class ClusterImageUpdateCancel : NaApi<ClusterImageUpdateCancelResult> {

	}

	[XmlRoot("results")]
	public class ClusterImageUpdateCancelResult : ApiResult {

	}

}
