/*
 * Request body for service-processor-auto-configuration-enable, answered by an empty result.
 * address-family and subnet-name are free strings that are not checked here, and either is left
 * out of the XML while null.
 */
namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("service-processor-auto-configuration-enable")]
	public partial class ServiceProcessorAutoConfigurationEnable : NaApi<GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorAutoConfigurationEnableResult>
	{
		private string AddressFamilyField;
		private string SubnetNameField;
		[XmlElement("address-family")]
		public string AddressFamily
		{
			get
			{
				return this.AddressFamilyField;
			}
			set
			{
				this.AddressFamilyField = value;
			}
		}
		
		[XmlElement("subnet-name")]
		public string SubnetName
		{
			get
			{
				return this.SubnetNameField;
			}
			set
			{
				this.SubnetNameField = value;
			}
		}
	}
}
