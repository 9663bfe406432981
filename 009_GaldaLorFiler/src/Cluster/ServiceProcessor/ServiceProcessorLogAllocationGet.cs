/*
 * Request object for service-processor-log-allocation-get. It names a node and a remote node and
 * may carry a ServiceProcessorLogInfo template as desired attributes; the reply is read into
 * ServiceProcessorLogAllocationGetResult.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
	[XmlRoot("service-processor-log-allocation-get")]
	public partial class ServiceProcessorLogAllocationGet : NaApi<ServiceProcessorLogAllocationGetResult>
	{
		/// <summary>
		/// DesiredAttributes is written as a nested element only when it is non-null; its type is
		/// the same ServiceProcessorLogInfo that the reply returns.
		/// </summary>
		private GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorLogInfo DesiredAttributesField;
		private string NodeField;
		/// <summary>
		/// Node and RemoteNode are independent strings, each omitted while null.
		/// </summary>
		private string RemoteNodeField;
		/// <summary>
		/// The DesiredAttributes element.
		/// </summary>
		[XmlElement("desired-attributes")]
		public GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorLogInfo DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		/// <summary>
		/// The Node element.
		/// </summary>
		[XmlElement("node")]
		public string Node
		{
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}
		/// <summary>
		/// The RemoteNode element.
		/// </summary>
		[XmlElement("remote-node")]
		public string RemoteNode
		{
			get { return this.RemoteNodeField; }
			set { this.RemoteNodeField = value; }
		}
	}
}
