namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Creates a static route. <b>Note:</b> This API is deprecated and is replaced by
	/// <b>net-routing-group-route-get-iter</b>. <p>An example of the XML request:</p><pre class="cluster-xml-example">
	/// &lt;net-routing-group-route-create&gt;
	///   &lt;vserver&gt;vs0&lt;/vserver&gt;
	///   &lt;destination-address&gt;0.0.0.0/24&lt;/destination-address&gt;
	///   &lt;gateway-address&gt;10.10.10.11&lt;/gateway-address&gt;
	///   &lt;metric&gt;30&lt;/metric&gt;
	///   &lt;return-record&gt;true&lt;/return-record&gt;
	///   &lt;routing-group&gt;d10.253.41.0/24&lt;/routing-group&gt;
	/// &lt;/net-routing-group-route-create&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("net-routing-group-route-create")]
	public partial class NetRoutingGroupRouteCreate : NaApi<NetRoutingGroupRouteCreateResult> {
		private string DestinationAddressField;
		private string GatewayAddressField;
		private long? MetricField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MetricSpecified;
		private bool? ReturnRecordField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
		private string RoutingGroupField;
		private string VserverField;
		/// <summary>
		/// Attribute:destination-address
		/// <para>
		/// Destination address for the static route in IPv4/IPv6 format. You can
		/// also specify the mask length associated with <var>ip_address</var>.
		/// The <var>ip_address</var> varies depending on the types of systems
		/// that are running on the IP address.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("destination-address")]	
		public string DestinationAddress {
			get { return this.DestinationAddressField; }
			set { this.DestinationAddressField = value;}
		}
		
		/// <summary>
		/// Attribute:gateway-address
		/// <para>
		/// Gateway IP address for the static route.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("gateway-address")]	
		public string GatewayAddress {
			get { return this.GatewayAddressField; }
			set { this.GatewayAddressField = value;}
		}
		
		/// <summary>
		/// Attribute:metric
		/// <para>
		/// <b>metric</b> is a numeric value that represents a number of network
		/// hops. The following are the possible values:0Lowest that you can enter
		/// is 1.0Highest that you can enter is 254.0If you do
		/// not specify a value, the suggested metric of 30 or 40 is used when
		/// creating new entries. It indicates the higher metric offset that
		/// depends on the mask length present in
		/// <b>destination-address</b>. mask length greater than eight is
		/// considered as higher metric.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("metric")]	
		public long? Metric {
			// The allowed range is 1 to 254. When unset, the server picks 30 or 40 from the mask
			// length of destination-address. A /24 destination has a mask length above eight and
			// so takes the higher metric, while /8 does not.
			get { return this.MetricField; }
			set { this.MetricField = value; this.MetricSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:return-record
		/// <para>
		/// If <b>true</b> specified, the newly created record gets returned.
		/// The default value is
		/// <b>false</b>.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("return-record")]	
		public bool? ReturnRecord {
			// Set this to true to get the new route back in the reply's Result; otherwise Result
			// stays null.
			get { return this.ReturnRecordField; }
			set { this.ReturnRecordField = value; this.ReturnRecordSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:routing-group
		/// <para>
		/// Name of the routing group to which the route belongs to.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("routing-group")]	
		public string RoutingGroup {
			// Sent as given. The route is created inside this group on the named Vserver.
			get { return this.RoutingGroupField; }
			set { this.RoutingGroupField = value;}
		}
		
		/// <summary>
		/// Attribute:vserver
		/// <para>
		/// Vserver name for the static route.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("vserver")]	
		public string Vserver {
			get { return this.VserverField; }
			set { this.VserverField = value;}
		}
	}
}
