namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Class Definition: cifs-server-modify<br/>
    /// </summary>
    /// <remarks>
    /// Modify a CIFS server to a home domain or network domain.<br/>
    /// Required input:<br/>
    /// <br/>
    /// Optional input:<br/>
    /// *administrative-status (string, optional) Specifies the administrative status of the
    /// CIFS server. Setting the status to up allows clients to access the CIFS server. Setting
    /// the status to down blocks all the client requests destined to the CIFS server.
    /// Valid
    /// values:
    /// up
    /// down<br/>
    /// *comment (string, optional) A comment about the server. Setting an empty
    /// string will remove the existing comment if one exists.<br/>
    /// *default-site (string, optional) Windows 2000 site that this machine should
    /// use to locate domain controllers.<br/>
    /// *domain (string, optional) Fully qualified domain to join. The fully qualified domain
    /// name can contain no more than 255 characters.<br/>
    /// *ou (string, optional) Specifies the Windows OU where the CIFS vserver
    /// will be created within the domain. If this value is set when the CIFS vserver is
    /// first created or after a vserver has been created, then future updates to the CIFS
    /// configuration will update the kerberos keys based on the new location of the
    /// CIFS vserver machine account.
    /// Specify an RFC 1779 or an RFC 2253 distinguished name.
    /// If the OU path contains spaces, either specify the entire
    /// path in quotation marks or mask each space  with a backslash (\).<br/>
    /// *organizational-unit (string, optional) This is relative to the domain's
    /// base directory. This setting is meaningful only to administrators
    /// configuring CIFS on a Vserver.<br/>
    /// *admin-username (string, optional) Specifies the user account with the permissions
    /// to delete the computer object in the Windows OU.
    /// The admin-username
    /// and admin-password pair must be used when changing the
    /// OU in which the CIFS vserver will be created.
    /// <br/>
    /// *admin-password (string, optional) Specifies the password for the user
    /// account to delete the computer object in the Windows
    /// OU.
    /// The admin-username and admin-password pair must be used
    /// when the OU in which the CIFS vserver will be created
    /// is changed.
    /// <br/>
    /// Output Parameters:<br/>
    /// NONE
    /// </remarks>
    [XmlRoot("cifs-server-modify")]
    public partial class CifsServerModify : NaApi<CifsServerModifyResult> {
        private string AdminPasswordField;
        private string AdminUsernameField;
        private string AdministrativeStatusField;
        private string CommentField;
        private string DefaultSiteField;
        private string DomainField;
        private bool? ForceAccountOverwriteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceAccountOverwriteSpecified;
        
        /// <summary>
        /// Gets or sets the "admin-password" element.<br/>
        /// <br/>
        /// admin-password: (string, optional) Specifies the password for the user account to delete the
        /// computer object in the Windows OU.
        /// The admin-username and admin-password pair must be used when the OU in which
        /// the CIFS vserver will be created is changed.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("admin-password")]
        public string AdminPassword {
            // Used together with AdminUsername when the OU in which the CIFS vserver is created is
            // changed; the two are sent as a pair.
            get {
                return this.AdminPasswordField;
            }
            set {
                this.AdminPasswordField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "admin-username" element.<br/>
        /// <br/>
        /// admin-username: (string, optional) Specifies the user account with the permissions to delete
        /// the computer object in the Windows OU.
        /// The admin-username and admin-password pair must be used when changing the OU in which the CIFS
        /// vserver will be created.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("admin-username")]
        public string AdminUsername {
            // The account with permission to delete the computer object in the Windows OU. Pair it
            // with AdminPassword when the OU changes.
            get {
                return this.AdminUsernameField;
            }
            set {
                this.AdminUsernameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "administrative-status" element.<br/>
        /// <br/>
        /// administrative-status: (string, optional) Specifies the administrative status of the CIFS
        /// server. Setting the status to up allows clients to access the CIFS server. Setting the status
        /// to down blocks all the client requests destined to the CIFS server. Valid values:<br/>
        /// up<br/>
        /// down
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("administrative-status")]
        public string AdministrativeStatus {
            // "up" lets clients reach the CIFS server, and "down" blocks every client request
            // destined to it.
            get {
                return this.AdministrativeStatusField;
            }
            set {
                this.AdministrativeStatusField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "comment" element.<br/>
        /// <br/>
        /// comment: (string, optional) A comment about the server. Setting an empty string will remove the
        /// existing comment if one exists.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("comment")]
        public string Comment {
            // An empty string removes the existing comment, while null omits the element, so the
            // two are not interchangeable.
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "default-site" element.<br/>
        /// <br/>
        /// default-site: (string, optional) Windows 2000 site that this machine should use to locate
        /// domain controllers.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("default-site")]
        public string DefaultSite {
            // The Windows 2000 site this machine uses to locate domain controllers.
            get {
                return this.DefaultSiteField;
            }
            set {
                this.DefaultSiteField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "domain" element.<br/>
        /// <br/>
        /// domain: (string, optional) Fully qualified domain to join. The fully qualified domain name can
        /// contain no more than 255 characters.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("domain")]
        public string Domain {
            // A fully qualified domain name of at most 255 characters.
            get {
                return this.DomainField;
            }
            set {
                this.DomainField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "force-account-overwrite" element.<br/>
        /// <br/>
        /// force-account-overwrite: (boolean, optional, default: false) A boolean value specifying whether
        /// to force overwriting an existing CIFS server computer account with the same name when
        /// adding a CIFS server to an Active Directory domain. Both the CIFS server name and the
        /// domain to which to add the CIFS server must be specified. By default (false), if the CIFS
        /// server computer account already exists, adding the CIFS server using the CIFS server name
        /// will fail to avoid potential duplicate names.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("force-account-overwrite")]
        public bool? ForceAccountOverwrite {
            // Default is false, so joining fails if a computer account with the same name already
            // exists. Overwriting requires both the CIFS server name and the domain.
            get {
                return this.ForceAccountOverwriteField;
            }
            set {
                this.ForceAccountOverwriteField = value;
                // Every assignment, null included, sets ForceAccountOverwriteSpecified.
                this.ForceAccountOverwriteSpecified = true;
            }
        }
    }
    /// <summary>
    /// Output Result: cifs-server-modify<br/>
    /// </summary>
    [XmlRoot("results")]
    public class CifsServerModifyResult : ApiResult {
    }
}
