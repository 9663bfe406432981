namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;


	/// <summary>
	/// Defines an ARP entry.<p>An example of the XML request for a <b>net-arp-info</b>
	/// element with all possible child elements:</p><pre class="cluster-xml-example">&lt;net-arp-info&gt;
	///   &lt;ip-space&gt;Default&lt;/ip-space&gt;
	///   &lt;mac-address&gt;00:01:02:03:04:05&lt;/mac-address&gt;
	///   &lt;remote-host&gt;192.168.1.1&lt;/remote-host&gt;
	///   &lt;vserver&gt;vs1&lt;/vserver&gt;
	/// &lt;/net-arp-info&gt;</pre><p>An example of the XML request where the content is supplied
	/// elsewhere, using the <b>net-arp-info-key</b> element:</p><pre class="cluster-xml-example">&lt;net-arp-info&gt;
	///   &lt;key&gt;
	///     &lt;net-arp-info-key&gt;
	///       &lt;remote-host&gt;192.168.1.1&lt;/remote-host&gt;
	///       &lt;vserver&gt;vs1&lt;/vserver&gt;
	///     &lt;/net-arp-info-key&gt;
	///   &lt;/key&gt;
	/// &lt;/net-arp-info&gt;</pre>
	/// </summary>
	[XmlRoot("net-arp-info")]
	public partial class NetArpInfo : NaSerializable {
		private string IpSpaceField;
		private string MacAddressField;
		private string RemoteHostField;
		private string VserverField;
		/// <summary>
		/// Attribute:ip-space
		/// <para>
		/// The IPspace of the ARP entry.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("ip-space")]	
		public string IpSpace {
			// The wire name is ip-space, with a hyphen.
			get { return this.IpSpaceField; }
			set { this.IpSpaceField = value;}
		}
		
		/// <summary>
		/// Attribute:mac-address
		/// <para>
		/// Either the "empty" string or a MAC address beginning with
		/// an optional sequence of one or more hexadecimal digits separated
		/// by colons, and optionally prefixed by "0x", never by
		/// ending with a colon. Example: "00:11:22:33:44:55".
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("mac-address")]	
		public string MacAddress {
			// Either an empty string or colon-separated hex groups, optionally prefixed with 0x
			// and never ending in a colon, such as 00:11:22:33:44:55. An empty string is sent as
			// an empty element, while null leaves the element out.
			get { return this.MacAddressField; }
			set { this.MacAddressField = value;}
		}
		
		/// <summary>
		/// Attribute:remote-host
		/// <para>
		/// The relevant remote host address, either in IPv4 or IPv6 format. The
		/// primary key in the <b>net-arp-info</b> object.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("remote-host")]	
		public string RemoteHost {
			// Together with Vserver, this forms the key of the entry; both are needed to name one
			// ARP entry, as the key example shows.
			get { return this.RemoteHostField; }
			set { this.RemoteHostField = value;}
		}
		
		/// <summary>
		/// Attribute:vserver
		/// <para>
		/// The relevant vserver. The other primary key in the <b>net-arp-info</b>
		/// object.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("vserver")]	
		public string Vserver {
			get { return this.VserverField; }
			set { this.VserverField = value;}
		}
	}
}
