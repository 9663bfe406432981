namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Returns a set of ports assigned to broadcast domains. <p>An example of the XML request where a query is specified:</p><pre class="cluster-xml-example">
	/// &lt;net-port-broadcast-domain-get-iter&gt;
	///   &lt;query&gt;
	///   &lt;net-port-broadcast-domain-info&gt;
	///     &lt;broadcast-domain&gt;Default-1&lt;/broadcast-domain&gt;
	///     &lt;ipspace&gt;default&lt;/ipspace&gt;
	///   &lt;/net-port-broadcast-domain-info&gt;
	///   &lt;/query&gt;
	/// &lt;/net-port-broadcast-domain-get-iter&gt;
	/// </pre><p>An example of the XML request where a query is specified, using the net-port-broadcast-domain-info-key element rather than net-port-broadcast-domain-info:</p><pre class="cluster-xml-example">
	/// &lt;net-port-broadcast-domain-get-iter&gt;
	///   &lt;query&gt;
	///   &lt;net-port-broadcast-domain-info-key&gt;
	///     &lt;broadcast-domain&gt;Default-1&lt;/broadcast-domain&gt;
	///     &lt;ipspace&gt;default&lt;/ipspace&gt;
	///   &lt;/net-port-broadcast-domain-info-key&gt;
	///   &lt;/query&gt;
	/// &lt;/net-port-broadcast-domain-get-iter&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("net-port-broadcast-domain-get-iter")]
	public partial class NetPortBroadcastDomainGetIter : NaApi<NetPortBroadcastDomainGetIterResult> {
		private NetPortBroadcastDomainInfo DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private NetPortBroadcastDomainInfo QueryField;
		private string TagField;
		/// <summary>
		/// Attribute:desired-attributes
		/// <para>
		/// Specify the attributes that should be returned.
		/// If not present, all attributes for which data were collected will be returned.
		/// If present, only the desired attributes for which data were collected will be returned.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("desired-attributes")]	
		public NetPortBroadcastDomainInfo DesiredAttributes {
			// This acts as a template: set only the fields wanted in the reply. Null returns every
			// attribute that was collected.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		
		/// <summary>
		/// Attribute:max-records
		/// <para>
		/// The maximum number of records to return in this call.
		/// Default: 20
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-records")]	
		public long? MaxRecords {
			// When unset, replies carry at most 20 records, so callers loop on Tag until next-tag
			// comes back empty.
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:query
		/// <para>
		/// A query that specifies which objects to return.
		/// A query could be specified on the broadcast domain, the IPspace, or the port.
		/// If not specified, this API returns all the ports assigned to broadcast domains.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("query")]	
		public NetPortBroadcastDomainInfo Query {
			// The same type serves as both query and template. A null query returns every port
			// assigned to a broadcast domain.
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}
		
		/// <summary>
		/// Attribute:tag
		/// <para>
		/// Tag from a previous iteration until "next-tag" is returned empty.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("tag")]	
		public string Tag {
			// Null on the first call; afterwards pass the previous reply's next-tag unchanged.
			get { return this.TagField; }
			set { this.TagField = value;}
		}
	}
}
