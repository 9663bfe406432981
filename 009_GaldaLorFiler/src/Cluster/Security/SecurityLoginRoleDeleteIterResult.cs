/*
 * Receives the reply to security-login-role-delete-iter. It holds two arrays of
 * SecurityLoginRoleDeleteIterInfo, one for roles that succeeded and one for roles that failed,
 * plus counts of each and a next-tag string. Lists and counts are read independently, so nothing
 * here checks that NumFailed equals FailureList.Length.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Security
{
	[XmlRoot("results")]
	public partial class SecurityLoginRoleDeleteIterResult : GaldaLor.ApiResult
	{
		/// <summary>
		/// Read from failure-list with security-login-role-delete-iter-info children. It stays null
		/// when the reply omits the wrapper, so test for null before reading Length.
		/// </summary>
		private GaldaLor.Filer.Cluster.Security.SecurityLoginRoleDeleteIterInfo[] FailureListField;
		private string NextTagField;
		private Nullable<Int64> NumFailedField;
		/// <summary>
		/// When num-failed is present, XmlSerializer assigns NumFailed through its setter, which
		/// raises this flag. A missing element leaves the flag false and the value null.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private Nullable<Int64> NumSucceededField;
		/// <summary>
		/// Same rule for num-succeeded: this flag tells a caller whether the reply held the count
		/// at all.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		/// <summary>
		/// Uses the same item element name as FailureList, so both arrays hold the same record type
		/// and differ only in their wrapper.
		/// </summary>
		private GaldaLor.Filer.Cluster.Security.SecurityLoginRoleDeleteIterInfo[] SuccessListField;
		/// <summary>
		/// The FailureList element.
		/// </summary>
		[XmlArray("failure-list")]
		[XmlArrayItem("security-login-role-delete-iter-info")]
		public GaldaLor.Filer.Cluster.Security.SecurityLoginRoleDeleteIterInfo[] FailureList
		{
			get { return this.FailureListField; }
			set { this.FailureListField = value; }
		}
		/// <summary>
		/// The NextTag element.
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag
		{
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}
		/// <summary>
		/// The NumFailed element.
		/// </summary>
		[XmlElement("num-failed")]
		public Nullable<Int64> NumFailed
		{
			get { return this.NumFailedField; }
			set { this.NumFailedField = value; this.NumFailedSpecified = true; }
		}
		/// <summary>
		/// The NumSucceeded element.
		/// </summary>
		[XmlElement("num-succeeded")]
		public Nullable<Int64> NumSucceeded
		{
			get { return this.NumSucceededField; }
			set { this.NumSucceededField = value; this.NumSucceededSpecified = true; }
		}
		/// <summary>
		/// The SuccessList element.
		/// </summary>
		[XmlArray("success-list")]
		[XmlArrayItem("security-login-role-delete-iter-info")]
		public GaldaLor.Filer.Cluster.Security.SecurityLoginRoleDeleteIterInfo[] SuccessList
		{
			get { return this.SuccessListField; }
			set { this.SuccessListField = value; }
		}
	}
}
