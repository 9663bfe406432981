/*
 * Reply to the hostname lookup, read from a results element.
 */
namespace GaldaLor.Filer.Cluster.Nameservice
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public partial class NameserviceGetIpv4FromHostnameResult : ApiResult
	{
		private string[] IpaddressField;
		private string SourceField;
		/// <summary>
		/// The addresses arrive wrapped: one ipaddress element holds one ip-address child per
		/// entry, and each child becomes one string, in document order.
		/// </summary>
		[XmlArray("ipaddress")]
		[XmlArrayItem("ip-address")]
		public string[] Ipaddress
		{
			get
			{
				return this.IpaddressField;
			}
			set
			{
				this.IpaddressField = value;
			}
		}
		
		[XmlElement("source")]
		public string Source
		{
			get
			{
				return this.SourceField;
			}
			set
			{
				this.SourceField = value;
			}
		}
	}
}
