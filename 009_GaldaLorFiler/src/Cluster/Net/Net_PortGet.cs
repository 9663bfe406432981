using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net
{
	/// <summary>
	/// Returns information for a specific port. 
	/// 
	/// All port types, with the exception of cluster ports are reported.
	/// </summary>
	[XmlRoot("net-port-get")]
	public partial class NetPortGet : NaApi<NetPortGetResult>
	{
		private NetPortInfo DesiredAttributesField;
		private string NodeField;
		private string PortField;
		/// <summary>
		/// Specifies the desired port attribute list to be returned. If
		/// this element is not provided, all data of the port will be
		/// returned.
		/// </summary>
		[XmlElement("desired-attributes")]
		public NetPortInfo DesiredAttributes
		{
			// Leave this null to return every attribute of the port. Set only the fields you need
			// to shrink the reply.
			get { return this.DesiredAttributesField;}
			set { this.DesiredAttributesField = value; }
		}
		
		/// <summary>
		/// Name of the controller node for the port on which you want to
		/// retrieve information.
		/// </summary>
		[XmlElement("node")]
		public string Node
		{
			// Node and Port together name one port. Cluster ports are not reported by this call.
			get { return this.NodeField;}
			set { this.NodeField = value; }
		}
		
		/// <summary>
		/// Name of the port for which you want to retrieve the information.
		/// </summary>
		[XmlElement("port")]
		public string Port
		{
			get { return this.PortField;}
			set { this.PortField = value; }
		}
	}
	
	/// <summary>
	/// Result of the "net-port-get" API.
	/// </summary>
	[XmlRoot("results")]
	public partial class NetPortGetResult : ApiResult 
	{
		private NetPortInfo AttributesField;
		/// <summary>
		/// Port attributes.
		/// </summary>
		[XmlElement("attributes")]
		public NetPortInfo Attributes
		{
			get { return this.AttributesField;}
			set { this.AttributesField = value; }
		}
	}
}
