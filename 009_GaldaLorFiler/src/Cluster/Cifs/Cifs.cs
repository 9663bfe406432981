/*
 * Defines four request and reply pairs that return lists of CIFS records, all built on one shape.
 * A request carries a query object, a desired-attributes object, an optional max-records count and
 * a tag string. Its reply returns an attributes-list of the same record type along with next-tag
 * and num-records. Two pairs take their record types from the GaldaLor.Filer.Vserver.Cifs
 * namespace, and the other two use types resolved from the enclosing namespaces. Each request
 * names its reply through the NaApi type argument.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cifs
{
	[XmlRoot("cifs-local-user-membership-get-iter")]
	public partial class CifsLocalUserMembershipGetIter : NaApi<CifsLocalUserMembershipGetIterResult>
	{
		/// <summary>
		/// global:: starts name lookup at the root namespace, so names in the enclosing
		/// GaldaLor.Filer.Cluster.Cifs namespace cannot shadow the path to the Vserver type.
		/// </summary>
		private global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUserMembership DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// Raised by the MaxRecords setter; while this flag is false, XmlSerializer omits
		/// max-records from the request.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUserMembership QueryField;
		/// <summary>
		/// Sent only when non-null; the reply's NextTag is a string of the same type.
		/// </summary>
		private string TagField;
		[XmlElement("desired-attributes")]
		public global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUserMembership DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		[XmlElement("max-records")]
		public long? MaxRecords
		{
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}

		[XmlElement("query")]
		public global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUserMembership Query
		{
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}

		[XmlElement("tag")]
		public string Tag
		{
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class CifsLocalUserMembershipGetIterResult : ApiResult
	{
		/// <summary>
		/// Reply records arrive in an attributes-list wrapper of cifs-local-user-membership items,
		/// the same type used for Query and DesiredAttributes in the request.
		/// </summary>
		private global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUserMembership[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// The reply side needs no Specified flag: when num-records is missing, this value simply
		/// stays null.
		/// </summary>
		private long? NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("cifs-local-user-membership")]
		public global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUserMembership[] AttributesList
		{
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}

		[XmlElement("next-tag")]
		public string NextTag
		{
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}

		[XmlElement("num-records")]
		public long? NumRecords
		{
			get { return this.NumRecordsField; }
			set { this.NumRecordsField = value; }
		}
	}

	[XmlRoot("cifs-local-user-get-iter")]
	public partial class CifsLocalUserGetIter : NaApi<CifsLocalUserGetIterResult>
	{
		/// <summary>
		/// Same request shape as the membership listing, with CifsLocalUser from the Vserver
		/// namespace as the record type for both query and desired-attributes.
		/// </summary>
		private global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUser DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUser QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUser DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		[XmlElement("max-records")]
		public long? MaxRecords
		{
			get { return this.MaxRecordsField; }
			// Assigning MaxRecords, even to null, raises MaxRecordsSpecified; to drop the element
			// again, clear the flag directly.
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}

		[XmlElement("query")]
		public global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUser Query
		{
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}

		[XmlElement("tag")]
		public string Tag
		{
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class CifsLocalUserGetIterResult : ApiResult
	{
		/// <summary>
		/// Filled from cifs-local-user items inside attributes-list; XmlSerializer passes over
		/// elements with any other name instead of adding them to this array.
		/// </summary>
		private global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUser[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("cifs-local-user")]
		public global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUser[] AttributesList
		{
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}

		[XmlElement("next-tag")]
		public string NextTag
		{
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}

		[XmlElement("num-records")]
		public long? NumRecords
		{
			get { return this.NumRecordsField; }
			set { this.NumRecordsField = value; }
		}
	}

	[XmlRoot("cifs-domain-preferred-dc-get-iter")]
	public partial class CifsDomainPreferredDcGetIter : NaApi<CifsDomainPreferredDcGetIterResult>
	{
		/// <summary>
		/// CifsDomainPreferredDc is found by ordinary lookup through the enclosing namespaces and
		/// the GaldaLor import, so it needs no global:: prefix.
		/// </summary>
		private CifsDomainPreferredDc DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private CifsDomainPreferredDc QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public CifsDomainPreferredDc DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		[XmlElement("max-records")]
		public long? MaxRecords
		{
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}

		[XmlElement("query")]
		public CifsDomainPreferredDc Query
		{
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}

		[XmlElement("tag")]
		public string Tag
		{
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class CifsDomainPreferredDcGetIterResult : ApiResult
	{
		/// <summary>
		/// The item name cifs-domain-preferred-dc maps each element inside attributes-list to one
		/// CifsDomainPreferredDc entry.
		/// </summary>
		private CifsDomainPreferredDc[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("cifs-domain-preferred-dc")]
		public CifsDomainPreferredDc[] AttributesList
		{
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}

		[XmlElement("next-tag")]
		public string NextTag
		{
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}

		[XmlElement("num-records")]
		public long? NumRecords
		{
			get { return this.NumRecordsField; }
			set { this.NumRecordsField = value; }
		}
	}

	[XmlRoot("cifs-character-mapping-get-iter")]
	public partial class CifsCharacterMappingGetIter : NaApi<CifsCharacterMappingGetIterResult>
	{
		/// <summary>
		/// The fourth request of the same shape; a null Query or DesiredAttributes is omitted from
		/// the XML rather than sent as an empty element.
		/// </summary>
		private CifsCharacterMapping DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private CifsCharacterMapping QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public CifsCharacterMapping DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		[XmlElement("max-records")]
		public long? MaxRecords
		{
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}

		[XmlElement("query")]
		public CifsCharacterMapping Query
		{
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}

		[XmlElement("tag")]
		public string Tag
		{
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class CifsCharacterMappingGetIterResult : ApiResult
	{
		/// <summary>
		/// Read from an attributes-list wrapper of cifs-character-mapping elements, the record type
		/// also used in the matching request.
		/// </summary>
		private CifsCharacterMapping[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("cifs-character-mapping")]
		public CifsCharacterMapping[] AttributesList
		{
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}

		[XmlElement("next-tag")]
		public string NextTag
		{
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}

		/// <summary>
		/// Parsed as a long, so a num-records value outside the long range makes deserialization
		/// throw instead of producing a value.
		/// </summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{
			get { return this.NumRecordsField; }
			set { this.NumRecordsField = value; }
		}
	}
}
