namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Delete an interface group.<p>An example of the XML request:</p><pre class="cluster-xml-example">
	/// &lt;net-port-ifgrp-remove-port&gt;
	///   &lt;ifgrp-name&gt;a0a&lt;/ifgrp-name&gt;
	///   &lt;node&gt;node1&lt;/node&gt;
	///   &lt;port&gt;e4c&lt;/port&gt;
	/// &lt;/net-port-ifgrp-remove-port&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("net-port-ifgrp-remove-port")]
	public partial class NetPortIfgrpRemovePort : NaApi<NetPortIfgrpRemovePortResult> {
		private string IfgrpNameField;
		private string NodeField;
		private string PortField;
		/// <summary>
		/// Attribute:ifgrp-name
		/// <para>
		/// The name of the interface group.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("ifgrp-name")]	
		public string IfgrpName {
			// Together with Node, this picks the interface group, and Port names the one port
			// taken out of it.
			get { return this.IfgrpNameField; }
			set { this.IfgrpNameField = value;}
		}
		
		/// <summary>
		/// Attribute:node
		/// <para>
		/// The owning node, or home node, for the interface group.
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
		/// The network port to be removed from the interface group.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("port")]	
		public string Port {
			// A null value is left out of the request rather than sent empty.
			get { return this.PortField; }
			set { this.PortField = value;}
		}
	}
}
