/*
 * Parameterless cluster-image-package-download-abort request paired with an empty result type;
 * neither class declares any field to serialize.
 */
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.ClusterImage {
	[XmlRoot("cluster-image-package-download-abort")]
	public class ClusterImagePackageDownloadAbort : NaApi<ClusterImagePackageDownloadAbortResult> {

		public ClusterImagePackageDownloadAbort() {
		}
	}

	[XmlRoot("results")]
	public class ClusterImagePackageDownloadAbortResult : ApiResult {

	}

} // end namespace
