namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Destroy an existing IPv6 neighbor entry.<p>An example of the XML request:</p><pre class="cluster-xml-example">
	/// &lt;net-ndp-active-neighbor-destroy&gt;
	///   &lt;neighbor&gt;fd20:8b1e:b255:cc4d:0:0:0:2&lt;/neighbor&gt;
	///   &lt;node&gt;node1&lt;/node&gt;
	///   &lt;port&gt;e4c&lt;/port&gt;
	///   &lt;subnet-group&gt;fd20:8b1e:b255:cc4d::/64&lt;/subnet-group&gt;
	///   &lt;vserver&gt;vserver1&lt;/vserver&gt;
	/// &lt;/net-ndp-active-neighbor-destroy&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("net-ndp-active-neighbor-destroy")]
	public partial class NetNdpActiveNeighborDestroy : NaApi<NetNdpActiveNeighborDestroyResult> {
		private string NeighborField;
		private string NodeField;
		private string PortField;
		private string SubnetGroupField;
		private string VserverField;
		/// <summary>
		/// Attribute:neighbor
		/// <para>
		/// Neighboring IPspace/IPv6 address.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("neighbor")]	
		public string Neighbor {
			// One entry is picked by all five values together: neighbor, node, port, subnet group
			// and Vserver, as in the request example. Any value left null is omitted from the
			// request.
			get { return this.NeighborField; }
			set { this.NeighborField = value;}
		}
		
		/// <summary>
		/// Attribute:node
		/// <para>
		/// Target node.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("node")]	
		public string Node {
			get { return this.NodeField; }
			set { this.NodeField = value;}
		}
		
		/// <summary>
		/// Attribute:port
		/// <para>
		/// Target port.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("port")]	
		public string Port {
			get { return this.PortField; }
			set { this.PortField = value;}
		}
		
		/// <summary>
		/// Attribute:subnet-group
		/// <para>
		/// Subnetwork group in which to flush cache entries.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("subnet-group")]	
		public string SubnetGroup {
			// Written as a prefix with its length, for example fd20:8b1e:b255:cc4d::/64 from the
			// request example.
			get { return this.SubnetGroupField; }
			set { this.SubnetGroupField = value;}
		}
		
		/// <summary>
		/// Attribute:vserver
		/// <para>
		/// Vserver name in which to display cache entries.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("vserver")]	
		public string Vserver {
			// Selects the Vserver whose neighbor entry is destroyed.
			get { return this.VserverField; }
			set { this.VserverField = value;}
		}
	}
}
