using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.Security
{
    /// <summary>
    /// SecurityLoginRoleModifyIterInfo
    /// Information on the modification of a security login/role.
    /// </summary>
    [XmlRootAttribute("security-login-role-modify-iter-info")]
    public partial class SecurityLoginRoleModifyIterInfo : NaSerializable
    {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private global::GaldaLor.Filer.Cluster.Security.SecurityLoginRoleInfo SecurityKeyField;
        /// <summary>
        /// Constructors for SecurityLoginRoleModifyIterInfo
        /// </summary>
        public SecurityLoginRoleModifyIterInfo()
        {
        }

        /// <summary>
        /// element: error-code
        /// Error code, if the modify operation caused an error.
        /// type: long
        /// </summary>
        [XmlElementAttribute("error-code")]
        public long? ErrorCode
        {
            // Each entry reports one login/role outcome. A missing error-code leaves this null,
            // and any assignment also sets ErrorCodeSpecified.
            get { return ErrorCodeField; }
            set { ErrorCodeField = value; ErrorCodeSpecified = true; }
        }

        /// <summary>
        /// element: error-message
        /// Error description, if the modify operation caused an error.
        /// type: string
        /// </summary>
        [XmlElementAttribute("error-message")]
        public string ErrorMessage
        {
            // Null when the response carries no error-message for this entry.
            get { return ErrorMessageField; }
            set { ErrorMessageField = value; }
        }

        /// <summary>
        /// element: security-key
        /// Information required to unequivocally identify a security login/role.
        /// type: SecurityLoginRoleInfo
        /// </summary>
        [XmlElementAttribute("security-key")]
        public global::GaldaLor.Filer.Cluster.Security.SecurityLoginRoleInfo SecurityKey
        {
            // This key tells which login/role the error fields of the same entry refer to.
            get { return SecurityKeyField; }
            set { SecurityKeyField = value; }
        }
    }
}
