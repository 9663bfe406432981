/*
 * Request body for metrocluster-vserver-resync, answered by MetroclusterVserverResyncResult. It
 * carries two plain strings, cluster-name and source-vserver, with no Specified flags, so
 * XmlSerializer leaves either one out while it is null.
 */
namespace GaldaLor.Filer.Cluster.Metrocluster
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("metrocluster-vserver-resync")]
	public partial class MetroclusterVserverResync : NaApi<GaldaLor.Filer.Cluster.Metrocluster.MetroclusterVserverResyncResult>
	{
		private string ClusterNameField;
		private string SourceVserverField;
		[XmlElement("cluster-name")]
		public string ClusterName
		{
			get
			{
				return this.ClusterNameField;
			}
			set
			{
				this.ClusterNameField = value;
			}
		}
		
		[XmlElement("source-vserver")]
		public string SourceVserver
		{
			get
			{
				return this.SourceVserverField;
			}
			set
			{
				this.SourceVserverField = value;
			}
		}
	}
}
