/*
 * Request and result pair for a paged read of NodeDetailsInfo records. In the request, Query and
 * DesiredAttributes are both NodeDetailsInfo objects, MaxRecords caps the count, and Tag is a
 * string. The result returns the records in attributes-list together with NextTag and NumRecords.
 */
namespace GaldaLor.Filer.Cluster.System
{
	using global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
	using System = global::System;

	#region SystemNodeGetIter 
	[System.Xml.Serialization.XmlRootAttribute("system-node-get-iter", Namespace="", IsNullable=false)]
	public partial class SystemNodeGetIter : NaApi<SystemNodeGetIterResult> {
		private NodeDetailsInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// The MaxRecords setter raises this flag, and clearing it by hand is the one way in this
		/// class to keep an already set MaxRecords out of the request.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private NodeDetailsInfo QueryField;
		private String TagField;
		#region desired-attributes 
		[System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
		public NodeDetailsInfo DesiredAttributes { 
			get { return this.DesiredAttributesField; } 
			set { this.DesiredAttributesField = value; }
		}
		#endregion
		#region max-records 
		[System.Xml.Serialization.XmlElementAttribute("max-records")]
		public long? MaxRecords { 
			get { return this.MaxRecordsField; } 
			set { 
				this.MaxRecordsField = value; 
				MaxRecordsSpecified = true;
			} 
		}
		#endregion
		#region query 
		[System.Xml.Serialization.XmlElementAttribute("query")]
		public NodeDetailsInfo Query { 
			get { return this.QueryField; } 
			set { this.QueryField = value; }
		}
		#endregion
		#region tag 
		[System.Xml.Serialization.XmlElementAttribute("tag")]
		public String Tag { 
			get { return this.TagField; } 
			set { this.TagField = value; }
		}
		#endregion
	}
	#endregion
	#region SystemNodeGetIterResult 
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="")]
	[System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
	public partial class SystemNodeGetIterResult : ApiResult {
		private NodeDetailsInfo[] AttributesListField;
		private String NextTagField;
		private long? NumRecordsField;
		#region attributes-list 
		/// <summary>
		/// Each record arrives as a node-details-info child of attributes-list; an absent list
		/// element leaves the array null, so it needs a null check before it is iterated.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("node-details-info")]
		[System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
		public NodeDetailsInfo[] AttributesList { 
			get { return this.AttributesListField; } 
			set { this.AttributesListField = value; }
		}
		#endregion
		#region next-tag 
		[System.Xml.Serialization.XmlElementAttribute("next-tag")]
		public String NextTag { 
			get { return this.NextTagField; } 
			set { this.NextTagField = value; }
		}
		#endregion
		#region num-records 
		/// <summary>
		/// NumRecords has no Specified flag, unlike the request's MaxRecords, and is read as long?,
		/// so a missing num-records element stays null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("num-records")]
		public long? NumRecords { 
			get { return this.NumRecordsField; } 
			set { this.NumRecordsField = value; }
		}
		#endregion
	}
	#endregion
}
