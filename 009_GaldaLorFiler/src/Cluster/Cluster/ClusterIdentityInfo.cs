using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cluster {
	[XmlRoot("cluster-identity-info")]
	public partial class ClusterIdentityInfo : NaSerializable {
		private string ClusterContactField;
		private string ClusterLocationField;
		private string ClusterNameField;
		private string ClusterSerialNumberField;
		private string ClusterUuidField;
		private string RdbUuidField;
		/// <summary>
		///Contact information of the cluster.
		///</summary>
		[XmlElement("cluster-contact")]
		public string ClusterContact {
			get { return this.ClusterContactField; }
			set { this.ClusterContactField = value; }
		}

		/// <summary>
		///Location information of the cluster.
		///</summary>
		[XmlElement("cluster-location")]
		public string ClusterLocation {
			get { return this.ClusterLocationField; }
			set { this.ClusterLocationField = value; }
		}

		/// <summary>
		///Identifying name of the cluster.  Duplicate cluster names may be used.
		///</summary>
		[XmlElement("cluster-name")]
		public string ClusterName {
			get { return this.ClusterNameField; }
			// Names may repeat across clusters, so identify a cluster by ClusterUuid rather than
			// by ClusterName.
			set { this.ClusterNameField = value; }
		}

		/// <summary>
		///Cluster's serial number.
		///</summary>
		[XmlElement("cluster-serial-number")]
		public string ClusterSerialNumber {
			get { return this.ClusterSerialNumberField; }
			set { this.ClusterSerialNumberField = value; }
		}

		/// <summary>
		///Cluster's Universal Unique Identifier (UUID).
		///</summary>
		[XmlElement("cluster-uuid")]
		public string ClusterUuid {
			get { return this.ClusterUuidField; }
			set { this.ClusterUuidField = value; }
		}

		/// <summary>
		///RDB's Universal Unique Identifier (UUID) value.
		///Nodes in a cluster can only communicate with each other if the nodes
		///belong to the same replicated database (RDB) unit if the nodes do not
		///belong to the same cluster.
		///RDB UUID value ensures that the nodes belong to the same RDB unit.
		///
		///</summary>
		[XmlElement("rdb-uuid")]
		public string RdbUuid {
			get { return this.RdbUuidField; }
			// RdbUuid is separate from ClusterUuid. Compare RdbUuid when checking whether nodes
			// share one replicated database unit.
			set { this.RdbUuidField = value; }
		}

		/// <summary>
		/// Every member is a string, and null members are left out when serialized.
		/// </summary>
		public ClusterIdentityInfo() {
		}
	}

} // end namespace
