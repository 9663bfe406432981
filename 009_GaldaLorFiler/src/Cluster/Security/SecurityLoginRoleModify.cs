using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Security {
    /// <summary>
    /// Input parameters for SecurityLoginRoleModify.
    /// </summary>
    [XmlRoot("security-login-role-modify")]
    public class SecurityLoginRoleModify : NaApi<SecurityLoginRoleModifyResult> {
        /// <summary>
        /// The access level of the role being modified. Possible values: <ul> <li> "none" - deny access <li> "readonly" - can
        ///  invoke the commands and any subcommands with role-query parameter defined <li> "all" - can invoke the commands and
        ///  any subcommands </ul>
        /// </summary>
        [XmlElement("access-level")]
        public string AccessLevel { get; set; }

        /// <summary>
        /// Command or command directory to which the role has access. Command directory must have a trailing slash (example
        ///  "network"). Command directories are not specified with the prefix "DEFAULT" in the privilege input/output.
        /// </summary>
        [XmlElement("command-directory-name")]
        public string CommandDirectoryName { get; set; }

        /// <summary>
        /// The name of the role whose attribute is being modified.
        /// </summary>
        [XmlElement("role-name")]
        public string RoleName { get; set; }

        /// <summary>
        /// Query with the syntax of a field-value pair used to further constrain the set of objects within the command or command
        ///  directory that can be acted upon. This is honored only if the desired access-level is "readonly".
        /// </summary>
        [XmlElement("role-query")]
        public string RoleQuery { get; set; }

        /// <summary>
        /// The name of the vserver to which the role belongs.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }

    /// <summary>
    /// Output results of SecurityLoginRoleModify.
    /// </summary>
    [XmlRoot("results")]
    public class SecurityLoginRoleModifyResult : ApiResult {
    }
}
