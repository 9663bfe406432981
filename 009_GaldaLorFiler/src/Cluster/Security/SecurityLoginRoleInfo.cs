namespace GaldaLor.Filer.Cluster.Security
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// <nodietag name="security-login-role-infoType"><subsys>SystemInfo</subsys></nodietag>
    /// <para>Information about a Role associated with authentication for logging into SelectCore Appliance.
    /// </para>
    /// <para>
    /// Overview: Roles define a set of commands that security login method data
    /// role-name users can execute. Role-names are unique.
    /// </para>
    /// </summary>
    [XmlRootAttribute("security-login-role-info")]
    public partial class SecurityLoginRoleInfo : NaSerializable
    {
        private global::System.String AccessLevelField;
        private global::System.String CommandDirectoryNameField;
        private global::System.String RoleNameField;
        private global::System.String RoleQueryField;
        private global::System.String VserverField;
        /// <summary>
        /// Specifies the command or command directory's access control level. All,
        /// readonly, and none are the three supported levels.
        /// </summary>
        [XmlElement("access-level")]
        public System.String AccessLevel
        {
            // AccessLevel is a plain string, and nothing here limits it to the three levels, so
            // the value is sent exactly as given.
            get { return this.AccessLevelField; }
            set { this.AccessLevelField = value; }
        }

        /// <summary>
        /// Specifies the command or command directory.
        /// </summary>
        [XmlElement("command-directory-name")]
        public System.String CommandDirectoryName
        {
            // CommandDirectoryName holds either a single command or a directory of commands. The
            // type does not tell them apart.
            get { return this.CommandDirectoryNameField; }
            set { this.CommandDirectoryNameField = value; }
        }

        /// <summary>
        /// Specifies the name of the role assigned to the login-method.
        /// </summary>
        [XmlElement("role-name")]
        public System.String RoleName
        {
            get { return this.RoleNameField; }
            set { this.RoleNameField = value; }
        }

        /// <summary>
        /// Specifies a constraint for the command specified in the command
        /// directory name. role-query can be specified if an SQL query is
        /// supported by the command or command directory.
        /// </summary>
        [XmlElement("role-query")]
        public System.String RoleQuery
        {
            // RoleQuery is sent as element text. XmlSerializer escapes XML special characters, but
            // the query itself is not checked here.
            get { return this.RoleQueryField; }
            set { this.RoleQueryField = value; }
        }

        /// <summary>
        /// Specifies the vserver.
        /// </summary>
        [XmlElement("vserver")]
        public System.String Vserver
        {
            // Vserver is a plain string. When it is null, XmlSerializer omits the element.
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }

        /// <summary>
        /// Public parameterless constructor needed by XmlSerializer.
        /// </summary>
        public SecurityLoginRoleInfo()
        {
        }
    }
}
