/*
 * Request body for nameservice-nis-statistics-clear, answered by
 * NameserviceNisStatisticsClearResult. Node, server and vserver are plain strings, so
 * XmlSerializer writes only the ones that are non-null, and the caller chooses which to send.
 */
namespace GaldaLor.Filer.Cluster.Nameservice
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("nameservice-nis-statistics-clear")]
	public partial class NameserviceNisStatisticsClear : NaApi<GaldaLor.Filer.Cluster.Nameservice.NameserviceNisStatisticsClearResult>
	{
		private string NodeField;
		private string ServerField;
		private string VserverField;

		[XmlElement("node")]
		public string Node
		{
			get
			{
				return this.NodeField;
			}
			set
			{
				this.NodeField = value;
			}
		}

		[XmlElement("server")]
		public string Server
		{
			get
			{
				return this.ServerField;
			}
			set
			{
				this.ServerField = value;
			}
		}
		
		[XmlElement("vserver")]
		public string Vserver
		{
			get
			{
				return this.VserverField;
			}
			set
			{
				this.VserverField = value;
			}
		}
	}
}
