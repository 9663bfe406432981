/*
 * Pages through history records. A request carries a query record to filter by, a
 * desired-attributes record to pick fields, a max-records cap and a tag. Each reply, rooted at
 * "results", returns one batch in attributes-list along with next-tag and num-records.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRoot("snapmirror-history-get-iter")]
	public partial class SnapmirrorHistoryGetIter : NaApi<SnapmirrorHistoryGetIterResult>
	{
		private SnapmirrorHistoryInfo DesiredAttributesField;
		private Nullable<Int64> MaxRecordsField;
		/// <summary>
		/// Set by the MaxRecords setter; until then max-records is omitted from the XML.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private SnapmirrorHistoryInfo QueryField;
		private String TagField;
		[XmlElement("desired-attributes")]
		public SnapmirrorHistoryInfo DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		[XmlElement("max-records")]
		public Nullable<Int64> MaxRecords
		{
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		[XmlElement("query")]
		public SnapmirrorHistoryInfo Query
		{
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}
		[XmlElement("tag")]
		public String Tag
		{
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	} // SnapmirrorHistoryGetIter

	/// <summary>
	/// cDotTypedefs/snapmirror-history-get-iter-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public partial class SnapmirrorHistoryGetIterResult : ApiResult
	{
		private SnapmirrorHistoryInfo[] AttributesListField;
		private String NextTagField;
		private Nullable<Int64> NumRecordsField;
		/// <summary>
		/// The batch is wrapped in attributes-list, with each entry named snapmirror-history-info.
		/// If the reply has no attributes-list element, the array stays null rather than empty.
		/// </summary>
		[XmlArray("attributes-list"), XmlArrayItem("snapmirror-history-info")]
		public SnapmirrorHistoryInfo[] AttributesList
		{
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}
		[XmlElement("next-tag")]
		public String NextTag
		{
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}
		/// <summary>
		/// A reply without num-records reads as null, not 0.
		/// </summary>
		[XmlElement("num-records")]
		public Nullable<Int64> NumRecords
		{
			get { return this.NumRecordsField; }
			set { this.NumRecordsField = value; }
		}
	} // SnapmirrorHistoryGetIterResult
} // GaldaLor.Filer.Cluster.Snapmirror
