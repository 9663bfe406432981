/*
 * Reply to the firewall config get: one NetFirewallConfigInfo read from the attributes element of
 * results, which stays null when that element is absent.
 */
namespace GaldaLor.Filer.Cluster.Net
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public partial class NetFirewallConfigGetResult : ApiResult
	{
		private GaldaLor.Filer.Cluster.Net.NetFirewallConfigInfo AttributesField;

		[XmlElement("attributes")]
		public GaldaLor.Filer.Cluster.Net.NetFirewallConfigInfo Attributes
		{
			get
			{
				return this.AttributesField;
			}
			set
			{
				this.AttributesField = value;
			}
		}
	}
}
