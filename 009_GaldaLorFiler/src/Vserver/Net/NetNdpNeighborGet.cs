/*
 * Request object that XmlSerializer writes as a net-ndp-neighbor-get element. The NaApi type
 * argument pairs it with NetNdpNeighborGetResult as its reply type.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Net;

namespace GaldaLor.Filer.Vserver.Net
{
	/// <remarks/>
	[XmlRoot("net-ndp-neighbor-get")]
	public partial class NetNdpNeighborGet : NaApi<NetNdpNeighborGetResult>
	{
		private NdpNeighborInfo DesiredAttributesField;
		/// <summary>
		/// Written as the neighbor-address child. A null string leaves that element out of the
		/// serialized request.
		/// </summary>
		private string NeighborAddressField;

		/// <remarks/>
		[XmlElement("desired-attributes")]
		public NdpNeighborInfo DesiredAttributes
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

		/// <remarks/>
		[XmlElement("neighbor-address")]
		public string NeighborAddress
		{
			get
			{
				return this.NeighborAddressField;
			}
			set
			{
			    this.NeighborAddressField = value;
			}
		}
	}
}
