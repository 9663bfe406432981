/*
 * Maps the nis-get-iter request and its results in the same shape as the other get-iter calls. A
 * NisDomainConfigInfo query, a desired-attributes template, a record cap and a tag go out. A
 * nis-domain-config-info list, a next-tag and a count come back.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nis
{
	[XmlRoot("nis-get-iter")]
	public partial class NisGetIter : NaApi<NisGetIterResult>
	{
		private NisDomainConfigInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// The MaxRecords setter raises this flag on every assignment, and no path in this class
		/// clears it.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private NisDomainConfigInfo QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public NisDomainConfigInfo DesiredAttributes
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
		public NisDomainConfigInfo Query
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
	public partial class NisGetIterResult : ApiResult
	{
		/// <summary>
		/// Left null when the reply has no attributes-list element; an empty wrapper gives a
		/// zero-length array.
		/// </summary>
		private NisDomainConfigInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("nis-domain-config-info")]
		public NisDomainConfigInfo[] AttributesList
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
