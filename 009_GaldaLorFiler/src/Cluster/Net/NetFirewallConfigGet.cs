/*
 * Request body for net-firewall-config-get, answered by NetFirewallConfigGetResult. Node-name is a
 * plain string element, and desired-attributes carries a NetFirewallConfigInfo, the same type the
 * reply returns under attributes.
 */
namespace GaldaLor.Filer.Cluster.Net
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("net-firewall-config-get")]
	public partial class NetFirewallConfigGet : NaApi<GaldaLor.Filer.Cluster.Net.NetFirewallConfigGetResult>
	{
		private GaldaLor.Filer.Cluster.Net.NetFirewallConfigInfo DesiredAttributesField;
		private string NodeNameField;
		[XmlElement("desired-attributes")]
		public GaldaLor.Filer.Cluster.Net.NetFirewallConfigInfo DesiredAttributes
		{
			get
			{
				return this.DesiredAttributesField;
			}
			set
			{
				this.DesiredAttributesField = value;
			}
		}
		
		[XmlElement("node-name")]
		public string NodeName
		{
			get
			{
				return this.NodeNameField;
			}
			set
			{
				this.NodeNameField = value;
			}
		}
	}
}
