/*
 * Request object for net-ndp-prefix-delete-all. Its only parameter is the ipspace name, and that
 * element is left out while Ipspace is null.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Net
{
	[XmlRoot("net-ndp-prefix-delete-all")]
	public partial class NetNdpPrefixDeleteAll : NaApi<NetNdpPrefixDeleteAllResult>
	{
		private string IpspaceField;
		/// <summary>
		/// The Ipspace element.
		/// </summary>
		[XmlElement("ipspace")]
		public string Ipspace
		{
			get { return this.IpspaceField; }
			set { this.IpspaceField = value; }
		}
	}
}
