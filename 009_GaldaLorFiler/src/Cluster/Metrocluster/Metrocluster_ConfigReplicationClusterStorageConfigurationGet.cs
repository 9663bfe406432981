using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Metrocluster
{
	/// <summary>
	/// This API gets reports about aggregates and storage pools in the
	/// MetroCluster configuration that are configured for cluster
	/// replication (CR).
	/// 
	/// Commands must be executed on a data aggregate that hosts a data
	/// Vserver.
	/// </summary>
	[XmlRoot("metrocluster-config-replication-cluster-storage-configuration-get")]
	public partial class MetroclusterConfigReplicationClusterStorageConfigurationGet : NaApi<MetroclusterConfigReplicationClusterStorageConfigurationGetResult>
	{
		private MetroclusterCrStorageInfo DesiredAttributesField;
		/// <summary>
		/// An empty element returns all the information of a MetroCluster
		/// configuration that is configured for cluster replication with
		/// physical storage pools.
		/// </summary>
		[XmlElement("desired-attributes")]
		public MetroclusterCrStorageInfo DesiredAttributes
		{
			// An empty element returns all information. The data aggregate must host a data
			// Vserver, or the request cannot run.
			get { return this.DesiredAttributesField;}
			set { this.DesiredAttributesField = value; }
		}
	}
	
	/// <summary>
	/// Result of the
	/// "metrocluster-config-replication-cluster-storage-configuration-get"
	/// API.
	/// </summary>
	[XmlRoot("results")]
	public partial class MetroclusterConfigReplicationClusterStorageConfigurationGetResult : ApiResult 
	{
		private MetroclusterCrStorageInfo AttributesField;
		/// <summary>
		/// Information about a CR MetroCluster configuration.
		/// </summary>
		[XmlElement("attributes")]
		public MetroclusterCrStorageInfo Attributes
		{
			// A single object, not a list; this call has no paging or tags.
			get { return this.AttributesField;}
			set { this.AttributesField = value; }
		}
	}
}
