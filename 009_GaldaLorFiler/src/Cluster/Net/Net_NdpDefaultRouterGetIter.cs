using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net
{
	using System = global::System;
	/// <summary>
	/// Gets the IPv6 default route information. 
	/// </summary>
	[XmlRoot("net-ndp-default-router-get-iter")]
	public partial class NetNdpDefaultRouterGetIter : NaApi<NetNdpDefaultRouterGetIterResult>
	{
		private NetNdpDefaultRouterInfo DesiredAttributesField;
		private global::System.Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private NetNdpDefaultRouterInfo QueryField;
		private string TagField;
		/// <summary>
		/// Specifies the desired information to be returned.
		/// </summary>
		[XmlElement("desired-attributes")]
		public NetNdpDefaultRouterInfo DesiredAttributes
		{
			// Null returns every attribute. Fill in only the fields of NetNdpDefaultRouterInfo
			// that you want back.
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
			// server default of 20 applies.
			set { this.MaxRecordsField = value;
				  this.MaxRecordsSpecified = true;}
		}
		
		/// <summary>
		/// Specifies the selection criteria for the new NDP default router
		/// information request.
		/// </summary>
		[XmlElement("query")]
		public NetNdpDefaultRouterInfo Query
		{
			// Reuse the same Query on every follow-up call that carries a Tag.
			get { return this.QueryField;}
			set { this.QueryField = value; }
		}
		
		/// <summary>
		/// Tag from a previous NDP default router information request.
		/// </summary>
		[XmlElement("tag")]
		public string Tag
		{
			// Copy NextTag from the previous result here to continue. A null Tag starts a fresh
			// sequence.
			get { return this.TagField;}
			set { this.TagField = value; }
		}
	}
	
	/// <summary>
	/// Result of the "net-ndp-default-router-get-iter" API.
	/// </summary>
	[XmlRoot("results")]
	public partial class NetNdpDefaultRouterGetIterResult : ApiResult 
	{
		private NetNdpDefaultRouterInfo[] AttributesListField;
		private string NextTagField;
		private global::System.Nullable<long> NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("net-ndp-default-router-info")]
		public NetNdpDefaultRouterInfo[] AttributesList
		{
			// One net-ndp-default-router-info child per router. Null when none are returned.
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
			// Null means the sequence is finished. A non-null value must be sent back as Tag to
			// get the rest.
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
			// This is the whole total, not the size of this page. For example, 30 matches with
			// MaxRecords 20 gives 20 now and 10 on the next call.
			get { return this.NumRecordsField;}
			set { this.NumRecordsField = value;}
		}
	}
}
