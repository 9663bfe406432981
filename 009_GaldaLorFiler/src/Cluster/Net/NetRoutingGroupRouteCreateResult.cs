namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Creates a static route. <b>Note:</b> This API is deprecated and is replaced by
	/// <b>net-routing-group-route-get-iter</b>. 
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NetRoutingGroupRouteCreateResult : ApiResult {
		private RoutingGroupRouteInfo ResultField;
		/// <summary>
		/// Attribute:result
		/// <para>
		/// The result element contains details about the route created.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("result")]	
		public RoutingGroupRouteInfo Result {
			// Null unless the request set ReturnRecord to true, since the record is only returned
			// on request.
			get { return this.ResultField; }
			set { this.ResultField = value; }
		}
	}
}
