/*
 * Maps the sis-get-iter request and its results for XmlSerializer. SisStatusInfo serves as the
 * query template, the desired-attributes template and the item type of the returned
 * attributes-list, alongside a record cap, a tag, a next-tag and a record count.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Sis
{
	[XmlRoot("sis-get-iter")]
	public partial class SisGetIter : NaApi<SisGetIterResult>
	{
		private SisStatusInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// Raised only by the MaxRecords setter; while it is false, XmlSerializer leaves
		/// max-records out of the request.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private SisStatusInfo QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public SisStatusInfo DesiredAttributes
		{
			get { return DesiredAttributesField; }
			set { DesiredAttributesField = value; }
		}

		[XmlElement("max-records")]
		public long? MaxRecords
		{
			get { return MaxRecordsField; }
			set { MaxRecordsField = value; MaxRecordsSpecified = true; }
		}

		[XmlElement("query")]
		public SisStatusInfo Query
		{
			get { return QueryField; }
			set { QueryField = value; }
		}

		[XmlElement("tag")]
		public string Tag
		{
			get { return TagField; }
			set { TagField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class SisGetIterResult : ApiResult
	{
		/// <summary>
		/// Each child must be named sis-status-info and sit inside attributes-list to be collected
		/// here.
		/// </summary>
		private SisStatusInfo[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// Read back as long?; it stays null if the reply carries no num-records element.
		/// </summary>
		private long? NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("sis-status-info")]
		public SisStatusInfo[] AttributesList
		{
			get { return AttributesListField; }
			set { AttributesListField = value; }
		}

		[XmlElement("next-tag")]
		public string NextTag
		{
			get { return NextTagField; }
			set { NextTagField = value; }
		}

		[XmlElement("num-records")]
		public long? NumRecords
		{
			get { return NumRecordsField; }
			set { NumRecordsField = value; }
		}
	}
}
