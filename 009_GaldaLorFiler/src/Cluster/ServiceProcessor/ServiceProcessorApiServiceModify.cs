/*
 * Request body for service-processor-api-service-modify, answered by an empty result. is-enabled
 * and port are each written only after their setter raises the matching Specified flag, so
 * settings that were never assigned are left out.
 */
namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("service-processor-api-service-modify")]
	public partial class ServiceProcessorApiServiceModify : NaApi<GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorApiServiceModifyResult>
	{
		private bool? IsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
		private int? PortField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortSpecified;
		[XmlElement("is-enabled")]
		public bool? IsEnabled
		{
			get
			{
				return this.IsEnabledField;
			}
			set
			{
				this.IsEnabledField = value;
				this.IsEnabledSpecified = true;
			}
		}
		
		[XmlElement("port")]
		public int? Port
		{
			get
			{
				return this.PortField;
			}
			set
			{
				this.PortField = value;
				// For example, setting only Port = 1234 sends only port and leaves is-enabled out.
				this.PortSpecified = true;
			}
		}
	}
}
