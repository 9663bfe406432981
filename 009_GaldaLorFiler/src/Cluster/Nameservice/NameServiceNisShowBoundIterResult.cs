namespace GaldaLor.Filer.Cluster.Nameservice {
	using System = global::System;
	using global::System.Collections.Generic;


	/// <summary>
	/// The NIS Client is a read-only, global set of settings. NIS Client setting need to be accessed
	/// from the command line interface (CLI) against from all available nodes. To get the full list of
	/// node-specific NIS Client bindings, <b>name-service-nis-show-bound-iter</b>
	/// needs to be called against all available nodes. With the exception of the node-name, the
	/// responses are identical on all nodes. 
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NameServiceNisShowBoundIterResult : ApiResult {
		private NisDomainShowBound[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		/// <summary>
		/// Attribute:attributes-list
		/// <para>
		/// List of attribute objects which are part of the iterator request.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlArray("attributes-list")]	
		[System.Xml.Serialization.XmlArrayItem("nis-domain-show-bound")]	
		public NisDomainShowBound[] AttributesList {
			// Holds one node's bindings only, so merge the lists from every node and use the node
			// name to tell them apart. A missing list leaves null.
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
			// Empty once this node has no more records.
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}
		
		/// <summary>
		/// Attribute:num-records
		/// <para>
		/// Number of records that match the query criteria.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("num-records")]	
		public long? NumRecords {
			get { return this.NumRecordsField; }
			// Counts the matching records on the node asked, and this setter sets no Specified
			// flag.
			set { this.NumRecordsField = value; }
		}
	}
}
