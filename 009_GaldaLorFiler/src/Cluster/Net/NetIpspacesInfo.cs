/*
 * Describes one IPspace as XML: its name, uuid and numeric id, plus the broadcast domains, ports
 * and vservers that belong to it. Every member list holds bare name strings, not nested records.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Net
{
	[XmlRoot("net-ipspaces-info")]
	public partial class NetIpspacesInfo : GaldaLor.NaSerializable
	{
		/// <summary>
		/// Written as broadcast-domains with broadcast-domain-name children. A null array omits the
		/// wrapper, and an empty array writes it with no children.
		/// </summary>
		private string[] BroadcastDomainsField;
		private Nullable<Int64> IdField;
		/// <summary>
		/// Id is written only after it has been assigned; when read back, a present id element sets
		/// this flag through the setter.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IdSpecified;
		private string IpspaceField;
		/// <summary>
		/// Ports use net-qualified-port-name items, the same item element that
		/// NetFailoverGroupAddTargets uses for its targets.
		/// </summary>
		private string[] PortsField;
		private string UuidField;
		/// <summary>
		/// Vservers are listed as vserver-name children under a vservers wrapper.
		/// </summary>
		private string[] VserversField;
		/// <summary>
		/// The BroadcastDomains element.
		/// </summary>
		[XmlArray("broadcast-domains")]
		[XmlArrayItem("broadcast-domain-name")]
		public string[] BroadcastDomains
		{
			get { return this.BroadcastDomainsField; }
			set { this.BroadcastDomainsField = value; }
		}
		/// <summary>
		/// The Id element.
		/// </summary>
		[XmlElement("id")]
		public Nullable<Int64> Id
		{
			get { return this.IdField; }
			set { this.IdField = value; this.IdSpecified = true; }
		}
		/// <summary>
		/// The Ipspace element.
		/// </summary>
		[XmlElement("ipspace")]
		public string Ipspace
		{
			get { return this.IpspaceField; }
			set { this.IpspaceField = value; }
		}
		/// <summary>
		/// The Ports element.
		/// </summary>
		[XmlArray("ports")]
		[XmlArrayItem("net-qualified-port-name")]
		public string[] Ports
		{
			get { return this.PortsField; }
			set { this.PortsField = value; }
		}
		/// <summary>
		/// The Uuid element.
		/// </summary>
		[XmlElement("uuid")]
		public string Uuid
		{
			get { return this.UuidField; }
			set { this.UuidField = value; }
		}
		/// <summary>
		/// The Vservers element.
		/// </summary>
		[XmlArray("vservers")]
		[XmlArrayItem("vserver-name")]
		public string[] Vservers
		{
			get { return this.VserversField; }
			set { this.VserversField = value; }
		}
	}
}
