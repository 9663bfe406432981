using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net
{
	/// <summary>
	/// Information about Vserver default routes and associated interfaces.
	/// </summary>
	[XmlRoot("net-vs-routes-lif-info")]
	public partial class NetVsRoutesLifInfo : NaSerializable
	{
		private string AddressFamilyField;
		private string DestinationField;
		private string GatewayField;
		private string[] LifNamesField;
		private string VserverField;
		/// <summary>
		/// Address family to which the Vserver default route belongs.
		/// Possible values: "inet", "inet6".
		/// </summary>
		[XmlElement("address-family")]
		public string AddressFamily
		{
			// The value is sent as plain text, with no check here that it is "inet" or "inet6".
			get { return this.AddressFamilyField;}
			set { this.AddressFamilyField = value; }
		}
		
		/// <summary>
		/// IP address of a host, a network or 0 for default route.
		/// </summary>
		[XmlElement("destination")]
		public string Destination
		{
			// No check here that Destination and Gateway belong to the family named in
			// AddressFamily.
			get { return this.DestinationField;}
			set { this.DestinationField = value; }
		}
		
		/// <summary>
		/// IP address of the gateway.
		/// </summary>
		[XmlElement("gateway")]
		public string Gateway
		{
			get { return this.GatewayField;}
			set { this.GatewayField = value; }
		}
		
		/// <summary>
		/// Each name becomes a lif-name child of lif-names; a null array leaves lif-names out of
		/// the XML.
		/// </summary>
		[XmlArray("lif-names")]
		[XmlArrayItem("lif-name")]
		public string[] LifNames
		{
			get { return this.LifNamesField;}
			set { this.LifNamesField = value; }
		}
		
		/// <summary>
		/// Name of the Vserver that the default route belongs to.
		/// </summary>
		[XmlElement("vserver")]
		public string Vserver
		{
			get { return this.VserverField;}
			set { this.VserverField = value; }
		}
	}
}
