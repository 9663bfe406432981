/*
 * Receives the reply to service-processor-log-allocation-get as a single ServiceProcessorLogInfo
 * under an attributes element.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
	[XmlRoot("results")]
	public partial class ServiceProcessorLogAllocationGetResult : GaldaLor.ApiResult
	{
		/// <summary>
		/// This stays null if the reply has no attributes element.
		/// </summary>
		private GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorLogInfo AttributesField;
		/// <summary>
		/// The Attributes element.
		/// </summary>
		[XmlElement("attributes")]
		public GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorLogInfo Attributes
		{
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}
	}
}
