/*
 * Maps an ipaddr-info element to three strings (interface, address and netmask), kept as raw text
 * with no parsing or format checks; null ones are not written.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vfiler
{
	[XmlRoot("ipaddr-info")]
	public partial class IpaddrInfo : NaSerializable
	{
		private string InterfaceField;
		private string IpAddressField;
		private string NetmaskField;
		[XmlElement("interface")]
		public string Interface
		{
			get { return this.InterfaceField; }
			set { this.InterfaceField = value; }
		}

		[XmlElement("ip-address")]
		public string IpAddress
		{
			get { return this.IpAddressField; }
			set { this.IpAddressField = value; }
		}

		[XmlElement("netmask")]
		public string Netmask
		{
			get { return this.NetmaskField; }
			set { this.NetmaskField = value; }
		}
	}
}
