namespace GaldaLor.Filer.Cluster.Nameservice {
	using System = global::System;
	/// <summary>
	/// The NIS Client is a read-only, global set of settings. NIS Client setting need to be accessed
	/// from the command line interface (CLI) against from all available nodes. To get the full list of
	/// node-specific NIS Client bindings, <b>name-service-nis-show-bound-iter</b>
	/// needs to be called against all available nodes. With the exception of the node-name, the
	/// responses are identical on all nodes. <p>An example of the XML request where a query is specified:</p><pre class="cluster-xml-example">
	/// &lt;name-service-nis-show-bound-iter&gt;
	///   &lt;query&gt;
	///   &lt;nis-domain-show-bound&gt;
	///     &lt;bound-init-time&gt;1339667198&lt;/bound-init-time&gt;
	///     &lt;bound-servers&gt;
	///       &lt;ip-address&gt;192.168.1.151&lt;/ip-address&gt;
	///     &lt;/bound-servers&gt;
	///     &lt;nis-domain&gt;test1.priv&lt;/nis-domain&gt;
	///   &lt;/nis-domain-show-bound&gt;
	///   &lt;/query&gt;
	/// &lt;/name-service-nis-show-bound-iter&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("name-service-nis-show-bound-iter")]
	public partial class NameServiceNisShowBoundIter : NaApi<NameServiceNisShowBoundIterResult> {
		private NisDomainShowBound DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private NisDomainShowBound QueryField;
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
		public NisDomainShowBound DesiredAttributes {
			// Bindings are per node, so this request answers for one node only. Call it on every
			// node for the full list, where the replies differ only in node name.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		
		/// <summary>
		/// Attribute:max-records
		/// <para>
		/// The maximum number of attributes to return in this call.
		/// Default: 20
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-records")]	
		public long? MaxRecords {
			// When unset, at most 20 records come back per call.
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:query
		/// <para>
		/// A query that specifies which attributes to return.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("query")]	
		public NisDomainShowBound Query {
			// Fields set here narrow the match, as in the example with a domain, a bound server
			// address and an init time. Null returns every binding on the node.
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
			// Pass the previous next-tag until it comes back empty.
			get { return this.TagField; }
			set { this.TagField = value;}
		}
	}
}
