/*
 * Request object for security-login-role-delete-iter. Query, a SecurityLoginRoleInfo, selects the
 * roles, and the other members control how the batch runs and what comes back. Each nullable
 * option has a Specified flag raised by its setter, so only options the caller assigned reach the
 * XML. The reply is read into SecurityLoginRoleDeleteIterResult, whose success-list and
 * failure-list elements pair by name with ReturnSuccessList and ReturnFailureList.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Security
{
	[XmlRoot("security-login-role-delete-iter")]
	public partial class SecurityLoginRoleDeleteIter : NaApi<GaldaLor.Filer.Cluster.Security.SecurityLoginRoleDeleteIterResult>
	{
		private Nullable<bool> ContinueOnFailureField;
		/// <summary>
		/// XmlSerializer checks this flag when writing: ContinueOnFailure = true writes
		/// &lt;continue-on-failure&gt;true&lt;/continue-on-failure&gt;. Resetting the flag to false
		/// afterwards removes the element without clearing the stored value.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private Nullable<Int64> MaxFailureCountField;
		/// <summary>
		/// MaxFailureCount is 64-bit and has no bounds check here; it is sent only after
		/// assignment.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private Nullable<Int64> MaxRecordsField;
		/// <summary>
		/// MaxRecords works the same way: MaxRecords = 100 writes max-records 100, and the element
		/// is omitted if the property was never assigned.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		/// <summary>
		/// Query has no flag. A null reference is omitted, and a non-null SecurityLoginRoleInfo is
		/// written as a nested query element.
		/// </summary>
		private GaldaLor.Filer.Cluster.Security.SecurityLoginRoleInfo QueryField;
		private Nullable<bool> ReturnFailureListField;
		/// <summary>
		/// The two return-list switches have independent flags, so a caller can request one list
		/// explicitly and leave the other unsent.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private Nullable<bool> ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		/// <summary>
		/// Tag is sent verbatim, and the reply class holds a separate next-tag string.
		/// </summary>
		private string TagField;
		/// <summary>
		/// The ContinueOnFailure element.
		/// </summary>
		[XmlElement("continue-on-failure")]
		public Nullable<bool> ContinueOnFailure
		{
			get { return this.ContinueOnFailureField; }
			set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; }
		}
		/// <summary>
		/// The MaxFailureCount element.
		/// </summary>
		[XmlElement("max-failure-count")]
		public Nullable<Int64> MaxFailureCount
		{
			get { return this.MaxFailureCountField; }
			set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; }
		}
		/// <summary>
		/// The MaxRecords element.
		/// </summary>
		[XmlElement("max-records")]
		public Nullable<Int64> MaxRecords
		{
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		/// <summary>
		/// The Query element.
		/// </summary>
		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.Security.SecurityLoginRoleInfo Query
		{
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}
		/// <summary>
		/// The ReturnFailureList element.
		/// </summary>
		[XmlElement("return-failure-list")]
		public Nullable<bool> ReturnFailureList
		{
			get { return this.ReturnFailureListField; }
			set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; }
		}
		/// <summary>
		/// The ReturnSuccessList element.
		/// </summary>
		[XmlElement("return-success-list")]
		public Nullable<bool> ReturnSuccessList
		{
			get { return this.ReturnSuccessListField; }
			set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; }
		}
		/// <summary>
		/// The Tag element.
		/// </summary>
		[XmlElement("tag")]
		public string Tag
		{
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}
}
