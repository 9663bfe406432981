namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Returns a set of ports assigned to broadcast domains.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NetPortBroadcastDomainGetIterResult : ApiResult {
		private NetPortBroadcastDomainInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		/// <summary>
		/// Attribute:attributes-list
		/// <para>
		/// Attributes of the broadcast domain ports.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlArray("attributes-list")]	
		[System.Xml.Serialization.XmlArrayItem("net-port-broadcast-domain-info")]	
		public NetPortBroadcastDomainInfo[] AttributesList {
			// Null when the reply has no attributes-list element, so check before iterating.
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
			// Empty once the last batch has been returned.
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
			// Unlike the nullable request fields, this setter sets no Specified flag.
			set { this.NumRecordsField = value; }
		}
	}
}
