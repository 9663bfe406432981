using System.Xml.Serialization;
namespace GaldaLor.Filer.Useradmin
{
    /// <summary>
    /// The command, useradmin-role-list, is used to get a list of roles on the system. Each
    /// role contains a list of commands that determines which commands the account
    /// using that role can invoke.
    /// &lt;p&gt;
    /// One or more role names may be supplied to get information for just those roles.
    /// If no role name is supplied, information about all known roles is returned.
    /// </summary>
    [XmlRoot("useradmin-role-list")]
    public partial class UseradminRoleList : NaApi<UseradminRoleListResult>
    {
        private string RoleNameField;
        /// <summary>
        /// The role name that is used to filter the role information that should be returned.
        /// </summary>
        [XmlElement("role-name")]
        public string RoleName
        {
            // Null omits role-name, and per the summary all known roles are then returned.
            get { return this.RoleNameField;}
            set { this.RoleNameField = value;}
        }
        
    }

    ///<summary>Results for the useradmin-role-list API</summary>
    [XmlRoot("results")]
    public partial class UseradminRoleListResult : ApiResult
    {
        private UseradminRoleInfo[] UseradminRolesField;
        /// <summary>
        /// The list of roles matching the given role name.
        /// </summary>
        [XmlArray("useradmin-roles")]
        [XmlArrayItem("useradmin-role-info")]
        public UseradminRoleInfo[] UseradminRoles
        {
            // Null when the response lacks the useradmin-roles wrapper; an empty wrapper yields an
            // empty array, so check for both before iterating.
            get { return this.UseradminRolesField;}
            set { this.UseradminRolesField = value;}
        }
        
    }
}
