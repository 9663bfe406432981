namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Gets the VIF locations for the specified Ipspace.<p>An example of the XML request:</p><pre class="cluster-xml-example">
	/// &lt;net-placement-cache-get-iter&gt;
	///   &lt;query&gt;&lt;net-placement-cache&gt;&lt;vserver&gt;x&lt;/vserver&gt;&lt;/net-placement-cache&gt;&lt;/query&gt;
	/// &lt;/net-placement-cache-get-iter&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("net-placement-cache-get-iter")]
	public partial class NetPlacementCacheGetIter : NaApi<NetPlacementCacheGetIterResult> {
		private NetPlacementCache DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private NetPlacementCache QueryField;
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
		public NetPlacementCache DesiredAttributes {
			// Null returns every collected attribute, while a filled object limits the reply to
			// the fields that are set.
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
			// When unset, at most 20 records come back per call.
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:query
		/// <para>
		/// A query that specifies which objects to return.
		/// A query could be an Ipspace name.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("query")]	
		public NetPlacementCache Query {
			// The query is a NetPlacementCache object, not a bare name. The request example
			// filters on its vserver field.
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
			// Pass the previous next-tag, and stop when it comes back empty.
			get { return this.TagField; }
			set { this.TagField = value;}
		}
	}
}
