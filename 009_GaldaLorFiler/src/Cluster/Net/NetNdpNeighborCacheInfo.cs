namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;


	/// <summary>
	/// NDP neighbor information.<p>An example of the XML response where a query is specified using net-ndp-neighbor-cache-info-key, rather than net-ndp-neighbor-cache-info:</p><pre class="cluster-xml-example">
	/// &lt;net-ndp-neighbor-cache-get-iter-name&gt;
	///   &lt;attributes-list&gt;
	///     &lt;net-ndp-neighbor-cache-info-key&gt;
	///       &lt;ipspace&gt;Default&lt;/ipspace&gt;
	///       &lt;neighbor&gt;fda6:5495:9789:e544::ee42:b20e:71f1:b2c7&lt;/neighbor&gt;
	///       &lt;node&gt;node1&lt;/node&gt;
	///       &lt;port&gt;e0d&lt;/port&gt;
	///       &lt;subnet-group&gt;fda6:5495:9789:e544::/64&lt;/subnet-group&gt;
	///       &lt;vserver&gt;data&lt;/vserver&gt;
	///     &lt;/net-ndp-neighbor-cache-info-key&gt;
	///     &lt;expire-time&gt;21.088&lt;/expire-time&gt;
	///     &lt;is-router&gt;false&lt;/is-router&gt;
	///     &lt;mac-address&gt;00:00:00:00:10:d5&lt;/mac-address&gt;
	///     &lt;probe-count&gt;0&lt;/probe-count&gt;
	///     &lt;state&gt;incomplete&lt;/state&gt;
	///   &lt;/attributes-list&gt;
	///   &lt;num-records&gt;1&lt;/num-records&gt;
	/// &lt;/net-ndp-neighbor-cache-get-iter-name&gt;
	/// </pre>
	/// </summary>
	[XmlRoot("net-ndp-neighbor-cache-info")]
	public partial class NetNdpNeighborCacheInfo : NaSerializable {
		private string ExpireTimeField;
		private bool? IsRouterField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRouterSpecified;
		private string MacAddressField;
		private string NeighborField;
		private string NodeField;
		private string PortField;
		private long? ProbeCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ProbeCountSpecified;
		private string StateField;
		private string SubnetGroupField;
		private string VserverField;
		/// <summary>
		/// Attribute:expire-time
		/// <para>
		/// Expire timer value for this entry. The value may
		/// display as "forever", an integer specified in seconds followed by
		/// seconds " s", or milliseconds " ms", or as " nil".
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("expire-time")]	
		public string ExpireTime {
			// Kept as text because the value may be forever, a count with an s or ms suffix, or
			// nil, and the example shows a bare 21.088. Parse with all of these forms in mind.
			get { return this.ExpireTimeField; }
			set { this.ExpireTimeField = value;}
		}
		
		/// <summary>
		/// Attribute:is-router
		/// <para>
		/// Is the neighbor a router: specifies whether or not this
		/// neighbor acts as a router for default routing.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("is-router")]	
		public bool? IsRouter {
			get { return this.IsRouterField; }
			// Assigning null still sets IsRouterSpecified, so the flag shows that the property was
			// assigned, not that the answer is known.
			set { this.IsRouterField = value; this.IsRouterSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:mac-address
		/// <para>
		/// MAC address of the neighbor.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("mac-address")]	
		public string MacAddress {
			// Kept as text in colon-separated form, and nothing here validates it.
			get { return this.MacAddressField; }
			set { this.MacAddressField = value;}
		}
		
		/// <summary>
		/// Attribute:neighbor
		/// <para>
		/// Neighbor address for the cache entry.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("neighbor")]	
		public string Neighbor {
			// An IPv6 address held as a string, with no format check made here.
			get { return this.NeighborField; }
			set { this.NeighborField = value;}
		}
		
		/// <summary>
		/// Attribute:node
		/// <para>
		/// Node name on which cached routes reside.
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
		/// Port of the neighbor.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("port")]	
		public string Port {
			get { return this.PortField; }
			set { this.PortField = value;}
		}
		
		/// <summary>
		/// Attribute:probe-count
		/// <para>
		/// Number of NDP probes to this neighbor.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("probe-count")]	
		public long? ProbeCount {
			get { return this.ProbeCountField; }
			// Same Specified rule as IsRouter.
			set { this.ProbeCountField = value; this.ProbeCountSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:state
		/// <para>
		/// State of the entry. Possible values are: "incomplete",
		/// "reachable", "stale", "delay" and "probe".
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("state")]	
		public string State {
			// Kept as a string, so a value outside incomplete, reachable, stale, delay and probe
			// is not rejected here.
			get { return this.StateField; }
			set { this.StateField = value;}
		}
		
		/// <summary>
		/// Attribute:subnet-group
		/// <para>
		/// Subnet group of the neighbor.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("subnet-group")]	
		public string SubnetGroup {
			// Written as a prefix with its length, such as the address ending in ::/64 in the
			// example.
			get { return this.SubnetGroupField; }
			set { this.SubnetGroupField = value;}
		}
		
		/// <summary>
		/// Attribute:vserver
		/// <para>
		/// Vserver name for the cached IPv6 route.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("vserver")]	
		public string Vserver {
			get { return this.VserverField; }
			set { this.VserverField = value;}
		}
	}
}
