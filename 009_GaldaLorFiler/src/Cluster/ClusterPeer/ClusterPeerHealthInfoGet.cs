using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.ClusterPeer {
	/// <summary>
	///
	///The ZAPI retrieves the health information about the local clustered
	///nodes.
	///
	///</summary>
	[XmlRoot("cluster-peer-health-info-get")]
	public partial class ClusterPeerHealthInfoGet : NaApi<ClusterPeerHealthInfoGetResult> {
		private global::GaldaLor.Filer.Cluster.ClusterPeer.ClusterPeerHealthInfo DesiredAttributesField;
		private string DestinationClusterField;
		private string DestinationNodeField;
		private string OriginatingNodeField;
		/// <summary>
		///The fields to return.
		///</summary>
		[XmlElement("desired-attributes")]
		public global::GaldaLor.Filer.Cluster.ClusterPeer.ClusterPeerHealthInfo DesiredAttributes {
			// This uses the same type as the result. The members that are populated name the
			// fields to return.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		/// <summary>
		///Destination cluster name.
		///</summary>
		[XmlElement("destination-cluster")]
		public string DestinationCluster {
			get { return this.DestinationClusterField; }
			set { this.DestinationClusterField = value; }
		}

		/// <summary>
		///Destination node name.
		///</summary>
		[XmlElement("destination-node")]
		public string DestinationNode {
			get { return this.DestinationNodeField; }
			set { this.DestinationNodeField = value; }
		}

		/// <summary>
		///Originating node name.
		///</summary>
		[XmlElement("originating-node")]
		public string OriginatingNode {
			get { return this.OriginatingNodeField; }
			set { this.OriginatingNodeField = value; }
		}

		/// <summary>
		/// The request has three optional string selectors and no Specified flags, so only the
		/// selectors that were assigned are sent.
		/// </summary>
		public ClusterPeerHealthInfoGet() {
		}
	}

	/// <summary>
	///
	///Returns the following information about the
	///IntraCluster LIFs hosted by the specified node:
	///
	///
	///
	///</summary>
	[XmlRoot("results")]
	public partial class ClusterPeerHealthInfoGetResult : ApiResult {
		private global::GaldaLor.Filer.Cluster.ClusterPeer.ClusterPeerHealthInfo AttributesField;
		/// <summary>
		///
		///Returns the following information about the
		///IntraCluster LIFs hosted by the specified node:
		///
		///
		///
		///
		///</summary>
		[XmlElement("attributes")]
		public global::GaldaLor.Filer.Cluster.ClusterPeer.ClusterPeerHealthInfo Attributes {
			// Attributes is a single ClusterPeerHealthInfo, not a list, so each call yields one
			// record.
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}

	}

} // end namespace
