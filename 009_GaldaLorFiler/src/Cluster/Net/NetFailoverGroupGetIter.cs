namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Returns a list of failover groups based on a query. Failover groups are a clustered Data ONTAP
	/// concept that allow network interfaces to automatically switch to available network ports when
	/// a port that it has been using fails or is unplugged. This API is for cluster use only.<p>An example of the XML request:</p><pre class="cluster-xml-example">
	/// &lt;net-failover-group-get-iter&gt;
	/// &lt;/net-failover-group-get-iter&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("net-failover-group-get-iter")]
	public partial class NetFailoverGroupGetIter : NaApi<NetFailoverGroupGetIterResult> {
		private NetFailoverGroupInfo DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private NetFailoverGroupInfo QueryField;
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
		public NetFailoverGroupInfo DesiredAttributes {
			// Null returns every collected attribute, so fill only the fields the reply should
			// carry.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value;}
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
			// When unset, each reply holds at most 20 groups, so loop on Tag for the rest.
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:query
		/// <para>
		/// A query that specifies which failover group entries to return.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("query")]	
		public NetFailoverGroupInfo Query {
			// A null query, as in the empty request example, returns every failover group, paged
			// by MaxRecords.
			get { return this.QueryField; }
			set { this.QueryField = value;}
		}
		
		/// <summary>
		/// Attribute:tag
		/// <para>
		/// Tag from a previous iteration until "next-tag" is returned empty.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("tag")]	
		public string Tag {
			// Null on the first call, then the previous reply's next-tag until it comes back
			// empty.
			get { return this.TagField; }
			set { this.TagField = value;}
		}
	}
}
