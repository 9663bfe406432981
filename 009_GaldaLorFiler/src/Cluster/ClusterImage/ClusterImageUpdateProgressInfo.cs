/*
 * Request and result pair for cluster-image-update-progress-info: the request may name desired
 * NduProgressInfo attributes, and the result deserializes one NduProgressInfo from the attributes
 * element under a results root.
 */
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.ClusterImage {
	[XmlRoot("cluster-image-update-progress-info")]
	public partial class ClusterImageUpdateProgressInfo : NaApi<ClusterImageUpdateProgressInfoResult> {
		private global::GaldaLor.Filer.Cluster.ClusterImage.NduProgressInfo DesiredAttributesField;
		[XmlElement("desired-attributes")]
		public global::GaldaLor.Filer.Cluster.ClusterImage.NduProgressInfo DesiredAttributes {
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

	}

	/// <summary>
	///
	///This is the NDU progress information.
	///
	/// </summary>
	[XmlRoot("results")]
	public partial class ClusterImageUpdateProgressInfoResult : ApiResult {
		/// <summary>
		/// Stays null when the reply carries no attributes element, so callers must check it before
		/// reading progress.
		/// </summary>
		private global::GaldaLor.Filer.Cluster.ClusterImage.NduProgressInfo AttributesField;
		/// <summary>
		///
		///This is the NDU progress information.
		///
		///</summary>
		[XmlElement("attributes")]
		public global::GaldaLor.Filer.Cluster.ClusterImage.NduProgressInfo Attributes {
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}

	}

} // end namespace
