using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Iscsi
{
	using System = global::System;
	/// <summary>
	/// Returns information about the iSCSI interface's initiator access
	/// list.
	/// </summary>
	[XmlRoot("iscsi-interface-accesslist-get-iter")]
	public partial class IscsiInterfaceAccesslistGetIter : NaApi<IscsiInterfaceAccesslistGetIterResult>
	{
		private IscsiInterfaceAccesslistEntryInfo DesiredAttributesField;
		private global::System.Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private IscsiInterfaceAccesslistEntryInfo QueryField;
		private string TagField;
		/// <summary>
		/// Specifies the attributes that should be returned in the
		/// information requested.
		/// </summary>
		[XmlElement("desired-attributes")]
		public IscsiInterfaceAccesslistEntryInfo DesiredAttributes
		{
			// Null returns every attribute. Filled fields of IscsiInterfaceAccesslistEntryInfo
			// choose what comes back.
			get { return this.DesiredAttributesField;}
			set { this.DesiredAttributesField = value; }
		}
		
		/// <summary>
		/// The maximum number of records to return in this call.
		/// Default: 20
		/// </summary>
		[XmlElement("max-records")]
		public System.Nullable<long> MaxRecords
		{
			get { return this.MaxRecordsField;}
			// Any assignment, null included, sets MaxRecordsSpecified. While it is unset, the
			// server returns up to 20 entries per call.
			set { this.MaxRecordsField = value;
				  this.MaxRecordsSpecified = true;}
		}
		
		/// <summary>
		/// Specifies the selection criteria for the iSCSI access list
		/// entries information request.
		/// </summary>
		[XmlElement("query")]
		public IscsiInterfaceAccesslistEntryInfo Query
		{
			// Keep the same Query across all calls of one paged sequence.
			get { return this.QueryField;}
			set { this.QueryField = value; }
		}
		
		/// <summary>
		/// Tag from a previous response.
		/// </summary>
		[XmlElement("tag")]
		public string Tag
		{
			// Copy NextTag from the previous result here. Null starts a new sequence.
			get { return this.TagField;}
			set { this.TagField = value; }
		}
	}
	
	/// <summary>
	/// Result of the "iscsi-interface-accesslist-get-iter" API.
	/// </summary>
	[XmlRoot("results")]
	public partial class IscsiInterfaceAccesslistGetIterResult : ApiResult 
	{
		private IscsiInterfaceAccesslistEntryInfo[] AttributesListField;
		private string NextTagField;
		private global::System.Nullable<long> NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("iscsi-interface-accesslist-entry-info")]
		public IscsiInterfaceAccesslistEntryInfo[] AttributesList
		{
			// One iscsi-interface-accesslist-entry-info child per entry. Null when none match.
			get { return this.AttributesListField;}
			set { this.AttributesListField = value; }
		}
		
		/// <summary>
		/// The tag element is used when the number of values represented
		/// in a sequence exceeds the maximum number that should be returned
		/// in a normal invoke() response. If all remaining values in a
		/// sequence can be returned in a normal invoke() response, then
		/// the tag element will be omitted from the response.
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag
		{
			// Null marks the last page, so stop looping once it is absent.
			get { return this.NextTagField;}
			set { this.NextTagField = value; }
		}
		
		/// <summary>
		/// The total number of records satisfied by the query, or the
		/// absolute maximum, whichever is less. This total can exceed the
		/// number of records returned in the response, in which case a
		/// "tag" will be provided that can be used for retrieving the next
		/// set of records in a subsequent invocation.
		/// </summary>
		[XmlElement("num-records")]
		public System.Nullable<long> NumRecords
		{
			// The whole total, not this page's size. For example, 41 entries with MaxRecords 20
			// take three calls: 20, 20 and 1.
			get { return this.NumRecordsField;}
			set { this.NumRecordsField = value;}
		}
	}
}
