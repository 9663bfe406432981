using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Metrocluster
{
	using System = global::System;
	/// <summary>
	/// Returns all of the Vservers on a MetroCluster configuration, with
	/// their operational and administrative status.
	/// </summary>
	[XmlRoot("metrocluster-vserver-get-iter")]
	public partial class MetroclusterVserverGetIter : NaApi<MetroclusterVserverGetIterResult>
	{
		private MetroclusterVserverInfo DesiredAttributesField;
		private global::System.Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private MetroclusterVserverInfo QueryField;
		private string TagField;
		/// <summary>
		/// Specifies the query criteria for which information should be
		/// returned.
		/// </summary>
		[XmlElement("desired-attributes")]
		public MetroclusterVserverInfo DesiredAttributes
		{
			// Null returns every attribute. A partly filled MetroclusterVserverInfo limits the
			// reply to those fields.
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
		/// Specifies the selection criteria for the new MetroCluster
		/// vserver information request.
		/// </summary>
		[XmlElement("query")]
		public MetroclusterVserverInfo Query
		{
			// Keep this Query unchanged across the calls of one paged sequence.
			get { return this.QueryField;}
			set { this.QueryField = value; }
		}
		
		/// <summary>
		/// Tag from a previous MetroCluster vserver information response.
		/// </summary>
		[XmlElement("tag")]
		public string Tag
		{
			// Copy NextTag from the previous result here to get the next page. Null starts a new
			// sequence.
			get { return this.TagField;}
			set { this.TagField = value; }
		}
	}
	
	/// <summary>
	/// Result of the "metrocluster-vserver-get-iter" API.
	/// </summary>
	[XmlRoot("results")]
	public partial class MetroclusterVserverGetIterResult : ApiResult 
	{
		private MetroclusterVserverInfo[] AttributesListField;
		private string NextTagField;
		private global::System.Nullable<long> NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("metrocluster-vserver-info")]
		public MetroclusterVserverInfo[] AttributesList
		{
			// One metrocluster-vserver-info child per Vserver, covering both operational and
			// administrative status. Null when none are returned.
			get { return this.AttributesListField;}
			set { this.AttributesListField = value; }
		}
		
		/// <summary>
		/// The tag element is used when the number of values represented
		/// in a MetroCluster vserver information request sequence exceeds
		/// the maximum number that should be returned in a normal invoke()
		/// response. If all remaining values in a MetroCluster vserver
		/// information request sequence can be returned in a normal
		/// invoke() response, then the tag element will be omitted from the
		/// response.
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag
		{
			// Null means every record has been delivered, so stop paging.
			get { return this.NextTagField;}
			set { this.NextTagField = value; }
		}
		
		/// <summary>
		/// The total number of records in this MetroCluster vserver
		/// information request satisfied by the query, or the absolute
		/// maximum, whichever is less. This total can exceed the number of
		/// records returned in a MetroCluster vserver information response,
		/// in which case a "tag" will be provided that can be used for
		/// retrieving the next set of records in a subsequent METrocluster
		/// vserver information request invocation.
		/// </summary>
		[XmlElement("num-records")]
		public System.Nullable<long> NumRecords
		{
			// The full total, not the page size. For example, 25 Vservers with MaxRecords 20
			// arrive as 20 and then 5.
			get { return this.NumRecordsField;}
			set { this.NumRecordsField = value;}
		}
	}
}
