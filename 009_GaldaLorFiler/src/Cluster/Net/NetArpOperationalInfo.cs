using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net
{
	/// <summary>
	/// Contains information about the Address Resolution Protocol (ARP)
	/// learned entries.
	/// </summary>
	[XmlRoot("net-arp-operational-info")]
	public partial class NetArpOperationalInfo : NaSerializable
	{
		private string MacAddressField;
		private string NodeField;
		private string PortNameField;
		private string RemoteHostField;
		private string SubnetGroupField;
		private string VserverField;
		/// <summary>
		/// MAC address of the remote host.
		/// </summary>
		[XmlElement("mac-address")]
		public string MacAddress
		{
			// The hardware address learned for RemoteHost. Both values are held as plain strings
			// with no format check here.
			get { return this.MacAddressField;}
			set { this.MacAddressField = value; }
		}
		
		/// <summary>
		/// Node ID which contains the remote host.
		/// </summary>
		[XmlElement("node")]
		public string Node
		{
			// Node and PortName together say where the ARP messages from the remote host were
			// received.
			get { return this.NodeField;}
			set { this.NodeField = value; }
		}
		
		/// <summary>
		/// Network port receiving the ARP messages from the remote host.
		/// </summary>
		[XmlElement("port-name")]
		public string PortName
		{
			get { return this.PortNameField;}
			set { this.PortNameField = value; }
		}
		
		/// <summary>
		/// IP address of the remote host.
		/// </summary>
		[XmlElement("remote-host")]
		public string RemoteHost
		{
			get { return this.RemoteHostField;}
			set { this.RemoteHostField = value; }
		}
		
		/// <summary>
		/// Subnet group name.
		/// </summary>
		[XmlElement("subnet-group")]
		public string SubnetGroup
		{
			// Read SubnetGroup together with Vserver, which hosts the IP interface that provides
			// this subnet group.
			get { return this.SubnetGroupField;}
			set { this.SubnetGroupField = value; }
		}
		
		/// <summary>
		/// Specifies the Vserver that hosts the IP interface providing the
		/// subnet group.
		/// </summary>
		[XmlElement("vserver")]
		public string Vserver
		{
			get { return this.VserverField;}
			set { this.VserverField = value; }
		}
	}
}
