/*
 * A per-record entry carrying an error code, an error message and the role key it refers to.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Security {
	[XmlRoot("security-login-role-delete-iter-info")]
	public partial class SecurityLoginRoleDeleteIterInfo : NaSerializable {
		private long? ErrorCodeField;
		/// <summary>
		/// Under XmlSerializer's Specified convention, error-code is written only while this is
		/// true. The setter raises it on any assignment, null included.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
		[XmlElement("error-code")]
		public long? ErrorCode {
			get { return ErrorCodeField; }
			set { ErrorCodeField = value; ErrorCodeSpecified = true; }
		}
		[XmlElement("error-message")]
		public string ErrorMessage { get; set; }
		[XmlElement("security-key")]
		public SecurityLoginRoleInfo SecurityKey { get; set; }
	}
}
