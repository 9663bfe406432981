/*
 * Maps the lun-map-get-iter request and its results for XmlSerializer. LunMapInfo serves as the
 * template for both the query and the desired attributes, and as the item type of the returned
 * attributes-list.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
	[XmlRoot("lun-map-get-iter")]
	public partial class LunMapGetIter : NaApi<LunMapGetIterResult>
	{
		private LunMapInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// Raised by the MaxRecords setter; while it is false, max-records is left out of the
		/// request.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private LunMapInfo QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public LunMapInfo DesiredAttributes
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
		public LunMapInfo Query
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
	public partial class LunMapGetIterResult : ApiResult
	{
		/// <summary>
		/// Items arrive wrapped in attributes-list, each child named lun-map-info. If the reply has
		/// no list element this field stays null rather than becoming an empty array.
		/// </summary>
		private LunMapInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("lun-map-info")]
		public LunMapInfo[] AttributesList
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
