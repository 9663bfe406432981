namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Gets the VIF locations for the specified Ipspace.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NetPlacementCacheGetIterResult : ApiResult {
		private NetPlacementCache[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		/// <summary>
		/// Attribute:attributes-list
		/// <para>
		/// VIF locations information.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlArray("attributes-list")]	
		[System.Xml.Serialization.XmlArrayItem("net-placement-cache")]	
		public NetPlacementCache[] AttributesList {
			// Items must be named net-placement-cache, and a missing list leaves null.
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
			// Empty once no more records remain; otherwise pass it back as the request Tag.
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
			// No Specified flag is set here, unlike the request's nullable fields.
			set { this.NumRecordsField = value; }
		}
	}
}
