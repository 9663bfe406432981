namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Destroy an existing ARP entry.<p>An example of the XML request where the vserver is specified, but not remote-host:</p><pre class="cluster-xml-example">
	/// &lt;net-arp-destroy&gt;
	///   &lt;vserver&gt;vs1&lt;/vserver&gt;
	/// &lt;/net-arp-destroy&gt;
	/// </pre><p>An example of the XML request where the vserver and remote-host are both specified:</p><pre class="cluster-xml-example">
	/// &lt;net-arp-destroy&gt;
	///   &lt;remotehost&gt;192.168.1.1&lt;/remotehost&gt;
	///   &lt;vserver&gt;vs1&lt;/vserver&gt;
	/// &lt;/net-arp-destroy&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("net-arp-destroy")]
	public partial class NetArpDestroy : NaApi<NetArpDestroyResult> {
		private string RemotehostField;
		private string VserverField;
		/// <summary>
		/// Attribute:remotehost
		/// <para>
		/// Remote host address, either in IPv4 or IPv6 format. This parameter must be specified
		/// if there is no IPspace parameter specified. This parameter is a primary key.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("remotehost")]	
		public string Remotehost {
			// The wire name is remotehost, with no hyphen, unlike remote-host in NetArpInfo.
			// Leaving it null sends only the Vserver, as in the first request example.
			get { return this.RemotehostField; }
			set { this.RemotehostField = value;}
		}
		
		/// <summary>
		/// Attribute:vserver
		/// <para>
		/// Vserver name in which to display cached vserver. This parameter is a primary key.
		/// If no IPspace parameter specified, then it defaults.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("vserver")]	
		public string Vserver {
			// A primary key of the entry, and both request examples send it.
			get { return this.VserverField; }
			set { this.VserverField = value;}
		}
	}
}
