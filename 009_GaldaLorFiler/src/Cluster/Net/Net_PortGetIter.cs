using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net
{
	using System = global::System;
	/// <summary>
	/// Fetches network port information for all the ports in the cluster.
	/// </summary>
	[XmlRoot("net-port-get-iter")]
	public partial class NetPortGetIter : NaApi<NetPortGetIterResult>
	{
		private NetPortInfo DesiredAttributesField;
		private global::System.Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private NetPortInfo QueryField;
		private string TagField;
		/// <summary>
		/// Specifies the desired information about network ports to be
		/// returned by net-port-get-iter API.
		/// </summary>
		[XmlElement("desired-attributes")]
		public NetPortInfo DesiredAttributes
		{
			// Null asks for every attribute. A partly filled NetPortInfo narrows the reply to
			// those fields.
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
			// server default of 20 records per call applies.
			set { this.MaxRecordsField = value;
				  this.MaxRecordsSpecified = true;}
		}
		
		/// <summary>
		/// Specifies the selection criteria for the new net-port-get-iter
		/// request.
		/// </summary>
		[XmlElement("query")]
		public NetPortInfo Query
		{
			// Keep the same Query on every page of one sequence, and change only Tag between
			// calls.
			get { return this.QueryField;}
			set { this.QueryField = value; }
		}
		
		/// <summary>
		/// Tag from a previous net-port-get-iter response.
		/// </summary>
		[XmlElement("tag")]
		public string Tag
		{
			// For the next page, copy NextTag from the previous result here. Leave it null to
			// start a new sequence.
			get { return this.TagField;}
			set { this.TagField = value; }
		}
	}
	
	/// <summary>
	/// Result of the "net-port-get-iter" API.
	/// </summary>
	[XmlRoot("results")]
	public partial class NetPortGetIterResult : ApiResult 
	{
		private NetPortInfo[] AttributesListField;
		private string NextTagField;
		private global::System.Nullable<long> NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("net-port-info")]
		public NetPortInfo[] AttributesList
		{
			// One net-port-info child per port. Null when the response has no attributes-list.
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
			// Null means no records remain, so stop paging here.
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
			// Can exceed the number of records in this page. For example, with 45 matches and 20
			// per call, it takes three calls: 20, 20 and 5.
			get { return this.NumRecordsField;}
			set { this.NumRecordsField = value;}
		}
	}
}
