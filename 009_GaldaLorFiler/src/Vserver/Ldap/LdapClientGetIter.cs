/*
 * Maps the ldap-client-get-iter request and its results counterpart, tied together by the NaApi
 * type argument. The query and the desired attributes both use the LdapClient type, and the result
 * returns LdapClient items under attributes-list.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Ldap
{
	[XmlRoot("ldap-client-get-iter")]
	public partial class LdapClientGetIter : NaApi<LdapClientGetIterResult>
	{
		private LdapClient DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// MaxRecords is the request's only value-typed member. The serializer writes max-records
		/// only after the setter has turned this flag on, even if the value assigned was null.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private LdapClient QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public LdapClient DesiredAttributes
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
		public LdapClient Query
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
	public partial class LdapClientGetIterResult : ApiResult
	{
		private LdapClient[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("ldap-client")]
		public LdapClient[] AttributesList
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
