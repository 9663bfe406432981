namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Deletes Default IPv6 Routers.<p>An example of the XML request:</p><pre class="cluster-xml-example">
	/// &lt;net-ndp-default-router-delete-all&gt;
	///   &lt;ipspace&gt;Default&lt;/ipspace&gt;
	/// &lt;/net-ndp-default-router-delete-all&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("net-ndp-default-router-delete-all")]
	public partial class NetNdpDefaultRouterDeleteAll : NaApi<NetNdpDefaultRouterDeleteAllResult> {
		private string IpspaceField;
		/// <summary>
		/// Attribute:ipspace
		/// <para>
		/// Ipspace name in which to flush cache entries.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("ipspace")]	
		public string Ipspace {
			// Every default IPv6 router in this IPspace is removed. A null value leaves the
			// element out of the request, so nothing names the target.
			get { return this.IpspaceField; }
			set { this.IpspaceField = value;}
		}
	}
}
