namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Sets the share access control information for a specific user(window-user-id) or group(user-group)
    /// of users.  An error occurs if the user or group already has share access
    /// control configured.
    /// </summary>
    [XmlRoot("cifs-share-access-control")]
    public partial class CifsShareAccessControl : NaSerializable {
        private string PermissionField;
        private string ShareField;
        private string UserGroupTypeField;
        private string UserOrGroupField;
        private string VserverField;
        private string WinsidField;
        
        /// <summary>
        /// The share level permission.  Possible values:
        /// <ul><li>"no_access"</li>
        /// <li>"read"</li>
        /// <li>"change"</li>
        /// <li>"full_control"</li></ul>
        /// </summary>
        [XmlElement("permission")]
        public string Permission {
            // One of "no_access", "read", "change" or "full_control". Setting access for a user or
            // group that already has an entry returns an error.
            get {
                return this.PermissionField;
            }
            set {
                this.PermissionField = value;
            }
        }
        
        /// <summary>
        /// The name of the share to be configured
        /// </summary>
        [XmlElement("share")]
        public string Share {
            get {
                return this.ShareField;
            }
            set {
                this.ShareField = value;
            }
        }
        
        /// <summary>
        /// CIFS access control list User or Group type.  Possible values:
        /// "windows"-user or group types are represented as 
        /// Windows user or group names;
        /// "unix_user"-user type is represented as a UNIX user name
        /// and group type is represented as a UNIX group id
        /// </summary>
        [XmlElement("user-group-type")]
        public string UserGroupType {
            // Decides how user-or-group is read: "windows" takes Windows user or group names, and
            // "unix_user" takes a UNIX user name or a UNIX group id.
            get {
                return this.UserGroupTypeField;
            }
            set {
                this.UserGroupTypeField = value;
            }
        }
        
        /// <summary>
        /// user-or-group specifies a user FQ name (encoding WINS domain name) 
        /// or a group name (encoding WINS domain name and local group name).
        /// Access control entries are set for this user_or_group. 
        /// If user_or_group contains a backslash character,
        /// the substring before the backslash is the WINS domain name.
        /// If user_or_group does not contain any backslash character,
        /// the domain name of the CIFS server is applied as WINS domain name to
        /// the entry. 
        /// If user_or_group does not contain any WINS domain,
        /// WINS domain of server is applied as default value.
        /// </summary>
        [XmlElement("user-or-group")]
        public string UserOrGroup {
            // Text before a backslash is the WINS domain. For example, "SALES\staff" uses domain
            // SALES, while a plain "staff" gets the CIFS server's domain.
            get {
                return this.UserOrGroupField;
            }
            set {
                this.UserOrGroupField = value;
            }
        }
        
        /// <summary>
        /// Vserver context where the share belongs
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
        
        /// <summary>
        /// Windows SID of the user or group for which the 
        /// share level permissions apply.  Each id will be unique within a 
        /// given Vserver (an error will be generated if the id conflicts with 
        /// an already-existing ACL entry).
        /// 
        /// Windows SID is a string of form:
        /// S-1-15-2-1-2-3-4-5-6-7, where S-1 is the prefix; 15 is SECURITY_APP_PACKAGE_BASE_RID;
        /// 2 is SECURITY_BUILTIN_PACKAGE_ANY_PACKAGE; 1-2-3-4-5-6-7 is the SID of the account on
        /// which the permissions are set.
        /// </summary>
        [XmlElement("winsid")]
        public string Winsid {
            // Must be unique within the Vserver; an id that matches an existing ACL entry causes
            // an error.
            get {
                return this.WinsidField;
            }
            set {
                this.WinsidField = value;
            }
        }
    }
}
