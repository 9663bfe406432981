using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Metrocluster
{
	using System = global::System;
	/// <summary>
	/// Gets the status of the NVRAM-mirror links between both the clusters
	/// of a MetroCluster configuration and peer cluster NVRAM.
	/// </summary>
	[XmlRoot("metrocluster-interconnect-mirror-get-iter")]
	public partial class MetroclusterInterconnectMirrorGetIter : NaApi<MetroclusterInterconnectMirrorGetIterResult>
	{
		private MetroclusterInterconnectMirror DesiredAttributesField;
		private global::System.Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private MetroclusterInterconnectMirror QueryField;
		private string TagField;
		/// <summary>
		/// Specifies the desired attributes to be returned.
		/// </summary>
		[XmlElement("desired-attributes")]
		public MetroclusterInterconnectMirror DesiredAttributes
		{
			// Null returns every attribute. A partly filled MetroclusterInterconnectMirror narrows
			// the reply.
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
		/// MetroCluster interconnect mirror information request.
		/// </summary>
		[XmlElement("query")]
		public MetroclusterInterconnectMirror Query
		{
			// Keep this Query unchanged for every call in one paged sequence.
			get { return this.QueryField;}
			set { this.QueryField = value; }
		}
		
		/// <summary>
		/// Tag from a previous "metrocluster-interconnect-mirror-get-iter"
		/// response to continue collecting information that did not fit in
		/// the allotted time / number of records.
		/// </summary>
		[XmlElement("tag")]
		public string Tag
		{
			// Pass the NextTag of the previous result to continue where the last call stopped,
			// whether it was limited by time or by record count.
			get { return this.TagField;}
			set { this.TagField = value; }
		}
	}
	
	/// <summary>
	/// Result of the "metrocluster-interconnect-mirror-get-iter" API.
	/// </summary>
	[XmlRoot("results")]
	public partial class MetroclusterInterconnectMirrorGetIterResult : ApiResult 
	{
		private MetroclusterInterconnectMirror[] AttributesListField;
		private string NextTagField;
		private global::System.Nullable<long> NumRecordsField;
		/// <summary>
		/// Details of MetroCluster interconnect mirrors.
		/// </summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("metrocluster-interconnect-mirror")]
		public MetroclusterInterconnectMirror[] AttributesList
		{
			// One metrocluster-interconnect-mirror child per mirror link. Null when the response
			// has none.
			get { return this.AttributesListField;}
			set { this.AttributesListField = value; }
		}
		
		/// <summary>
		/// The tag element is used when the number of values represented
		/// in the next interconnect mirror details response sequence
		/// exceeds the maximum number that should be returned in a normal
		/// invoke() response. If all remaining values in a sequence can be
		/// returned in a normal invoke() response, then the tag element
		/// will be omitted from the response.
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag
		{
			// Null means nothing remains, so stop paging.
			get { return this.NextTagField;}
			set { this.NextTagField = value; }
		}
		
		/// <summary>
		/// The total number of records in this full response, or the
		/// absolute maximum, whichever is less.
		/// </summary>
		[XmlElement("num-records")]
		public System.Nullable<long> NumRecords
		{
			get { return this.NumRecordsField;}
			// The full total, or the server's absolute maximum if that is smaller. It can exceed
			// the count of mirrors in this page.
			set { this.NumRecordsField = value;}
		}
	}
}
