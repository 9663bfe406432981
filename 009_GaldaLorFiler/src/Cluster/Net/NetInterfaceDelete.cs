namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Delete an interface.<p>An example of the XML request:</p><pre class="cluster-xml-example">
	/// &lt;net-interface-delete&gt;
	///   &lt;interface-name&gt;e0b&lt;/interface-name&gt;
	///   &lt;vserver&gt;v1&lt;/vserver&gt;
	/// &lt;/net-interface-delete&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("net-interface-delete")]
	public partial class NetInterfaceDelete : NaApi<NetInterfaceDeleteResult> {
		private string InterfaceNameField;
		private string VserverField;
		/// <summary>
		/// Attribute:interface-name
		/// <para>
		/// Name of the interface to destroy. This must be specified along
		/// with the <var>vserver</var> option.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("interface-name")]	
		public string InterfaceName {
			// Must be sent with Vserver, because an interface name alone does not identify which
			// interface to destroy.
			get { return this.InterfaceNameField; }
			set { this.InterfaceNameField = value;}
		}
		
		/// <summary>
		/// Attribute:vserver
		/// <para>
		/// Vserver name to which this interface belongs. This must be specified
		/// along with the <var>interface_name</var> option.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("vserver")]	
		public string Vserver {
			// Must be sent with InterfaceName, and a null value is omitted from the request.
			get { return this.VserverField; }
			set { this.VserverField = value;}
		}
	}
}
