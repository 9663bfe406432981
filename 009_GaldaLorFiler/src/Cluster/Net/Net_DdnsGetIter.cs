using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net
{
	using System = global::System;
	/// <summary>
	/// Gets DDNS configuration for a Vserver.
	/// </summary>
	[XmlRoot("net-ddns-get-iter")]
	public partial class NetDdnsGetIter : NaApi<NetDdnsGetIterResult>
	{
		private NetDdnsInfo DesiredAttributesField;
		private global::System.Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private NetDdnsInfo QueryField;
		private string TagField;
		/// <summary>
		/// Specifies the desired DDNS info to be returned. An empty tag
		/// returns all available attributes.
		/// </summary>
		[XmlElement("desired-attributes")]
		public NetDdnsInfo DesiredAttributes
		{
			// An empty NetDdnsInfo, not null, is what asks for all attributes. Filled fields
			// narrow the reply.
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
			// server returns up to 20 records.
			set { this.MaxRecordsField = value;
				  this.MaxRecordsSpecified = true;}
		}
		
		/// <summary>
		/// Specifies the selection criteria for the new DDNS configuration
		/// request.
		/// </summary>
		[XmlElement("query")]
		public NetDdnsInfo Query
		{
			// Keep the same Query on each follow-up call within one sequence.
			get { return this.QueryField;}
			set { this.QueryField = value; }
		}
		
		/// <summary>
		/// Tag from a previous DDNS configuration response.
		/// </summary>
		[XmlElement("tag")]
		public string Tag
		{
			// Pass the NextTag of the previous result to continue. Null starts over.
			get { return this.TagField;}
			set { this.TagField = value; }
		}
	}
	
	/// <summary>
	/// Result of the "net-ddns-get-iter" API.
	/// </summary>
	[XmlRoot("results")]
	public partial class NetDdnsGetIterResult : ApiResult 
	{
		private NetDdnsInfo[] AttributesListField;
		private string NextTagField;
		private global::System.Nullable<long> NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("net-ddns-info")]
		public NetDdnsInfo[] AttributesList
		{
			// One net-ddns-info child per Vserver entry. Null when the response has none.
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
			// Null marks the last page, so the paging loop ends here.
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
			// Can be larger than AttributesList.Length. Compare the two to tell whether more pages
			// remain.
			get { return this.NumRecordsField;}
			set { this.NumRecordsField = value;}
		}
	}
}
