namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	using global::System.Collections.Generic;


	/// <summary>
	/// Returns a list of failover groups based on a query. Failover groups are a clustered Data ONTAP
	/// concept that allow network interfaces to automatically switch to available network ports when
	/// a port that it has been using fails or is unplugged. This API is for cluster use only.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NetFailoverGroupGetIterResult : ApiResult {
		private NetFailoverGroupInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		/// <summary>
		/// Attribute:attributes-list
		/// <para>
		/// List of failover-group info objects.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlArray("attributes-list")]	
		[System.Xml.Serialization.XmlArrayItem("net-failover-group-info")]	
		public NetFailoverGroupInfo[] AttributesList {
			// Items must be named net-failover-group-info. A reply without attributes-list leaves
			// this null, not an empty array.
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}
		
		/// <summary>
		/// Attribute:next-tag
		/// <para>
		/// Tag used for the next iteration.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("next-tag")]	
		public string NextTag {
			// An empty value means the last batch; otherwise pass it back as the request Tag.
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}
		
		/// <summary>
		/// Attribute:num-records
		/// <para>
		/// Number of records that match the query.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("num-records")]	
		public long? NumRecords {
			get { return this.NumRecordsField; }
			// This setter sets no Specified flag.
			set { this.NumRecordsField = value; }
		}
	}
}
