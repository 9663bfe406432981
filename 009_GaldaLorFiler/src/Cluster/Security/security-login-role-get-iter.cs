using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.Security
{
	/// <summary>
	/// DISAS/security-login-role-get-iter: 
	/// <para>
	/// Return a list of login role entries that match the query.
	/// </para>
	/// </summary>
	[XmlRoot("security-login-role-get-iter")]
	public partial class SecurityLoginRoleGetIter : NaApi<SecurityLoginRoleGetIterResult>
	{
		private SecurityLoginRoleInfo DesiredAttributesField;
		private Nullable<Int64> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private SecurityLoginRoleInfo QueryField;
		private String TagField;
		/// <summary>
		/// Attributes of the login role that are desired
		/// in the response.
		/// </summary>
		[XmlElement("desired-attributes")]
		public SecurityLoginRoleInfo DesiredAttributes
		{
			// A template of the fields to return; a null value omits the element.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		/// <summary>
		/// The maximum number of login role info objects to return.
		/// </summary>
		[XmlElement("max-records")]
		public Nullable<Int64> MaxRecords
		{
			get { return this.MaxRecordsField; }
			// Any assignment, null included, raises MaxRecordsSpecified, so the element goes out
			// once it has been touched.
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		/// <summary>
		/// The criteria used to query the login role entries.
		/// </summary>
		[XmlElement("query")]
		public SecurityLoginRoleInfo Query
		{
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}
		/// <summary>
		/// This tag value is from a previous call to this API used
		/// to continue fetching results from where we left of. Please see
		///  "Using record iteration"section for more details.
		/// Default: ""
		/// </summary>
		[XmlElement("tag")]
		public String Tag
		{
			get { return this.TagField; }
			// An empty string on the first call; after that, the NextTag of the previous result.
			set { this.TagField = value; }
		}

	} // SecurityLoginRoleGetIter

	/// <summary>
	/// cDotTypedefs/security-login-role-get-iter-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public partial class SecurityLoginRoleGetIterResult : ApiResult
	{
		private SecurityLoginRoleInfo[] AttributesListField;
		private String NextTagField;
		private Nullable<Int64> NumRecordsField;
		/// <summary>
		/// Login role list array
		/// </summary>
		[XmlArrayItem("security-login-role-info"), XmlArray("attributes-list")]
		public SecurityLoginRoleInfo[] AttributesList
		{
			get { return this.AttributesListField; }
			// May hold fewer records than MaxRecords; NumRecords gives the count for this call.
			set { this.AttributesListField = value; }
		}
		/// <summary>
		/// Indicates the point in the system to continue record iteration
		/// from in subsequent calls to this API. If this value is empty,
		/// then there are no records left to iterate.
		/// </summary>
		[XmlElement("next-tag")]
		public String NextTag
		{
			get { return this.NextTagField; }
			// An empty value means no records are left, so stop iterating instead of sending it
			// back.
			set { this.NextTagField = value; }
		}
		/// <summary>
		/// The number of records returned in this call.
		/// </summary>
		[XmlElement("num-records")]
		public Nullable<Int64> NumRecords
		{
			get { return this.NumRecordsField; }
			// Unlike MaxRecords, this setter raises no Specified flag.
			set { this.NumRecordsField = value; }
		}
	} // SecurityLoginRoleGetIterResult
} // GaldaLor.Filer.Cluster.Security
