namespace GaldaLor.Filer.Vserver.Ldap {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    
    /// <summary>
    /// Modify a LDAP client schemas entry.
    /// </summary>
    [XmlRoot("ldap-client-schema-modify")]
    public partial class LdapClientSchemaModify : GaldaLor.NaApi<LdapClientSchemaModifyResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableRfc2307bisSpecified;
        /// <summary>
        /// Every property maps one element. String properties left null are not written, so the
        /// request carries only the attributes that were assigned.
        /// </summary>
        private string CnGroupAttributeField;
        
        /// <summary>
        /// CN is read separately for groups and for netgroups, so each can name a different
        /// attribute.
        /// </summary>
        private string CnNetgroupAttributeField;
        
        private string CommentField;
        
        /// <summary>
        /// RFC 2307 lists group members by user name through memberUid. RFC 2307bis lists them by
        /// distinguished name, which is what the unique-member and group-of-unique-names properties
        /// describe.
        /// </summary>
        private System.Nullable<bool> EnableRfc2307bisField;
        
        /// <summary>
        /// The GECOS, home directory, login shell and password attributes each fill one field of a
        /// passwd-style entry.
        /// </summary>
        private string GecosAttributeField;
        
        /// <summary>
        /// The numeric GID attribute serves both group and passwd lookups, so changing it affects
        /// both.
        /// </summary>
        private string GidNumberAttributeField;
        
        private string GroupOfUniqueNamesObjectClassField;
        
        private string HomeDirectoryAttributeField;
        
        private string LoginShellAttributeField;
        
        private string MemberNisNetgroupAttributeField;
        
        /// <summary>
        /// Names the attribute that holds members as plain user names in RFC 2307 style.
        /// UniqueMemberAttribute is the DN-based counterpart.
        /// </summary>
        private string MemberUidAttributeField;
        
        private string NisMapentryAttributeField;
        
        private string NisMapnameAttributeField;
        
        private string NisNetgroupObjectClassField;
        
        /// <summary>
        /// A netgroup triple has the form (host,user,domain). This property names the attribute
        /// that holds such triples.
        /// </summary>
        private string NisNetgroupTripleAttributeField;
        
        /// <summary>
        /// The object class properties name LDAP object classes, not attributes.
        /// </summary>
        private string NisObjectClassField;
        
        /// <summary>
        /// RFC 2307 defines posixAccount and posixGroup as the user and group object classes. These
        /// properties let a schema use other class names.
        /// </summary>
        private string PosixAccountObjectClassField;
        
        private string PosixGroupObjectClassField;
        
        /// <summary>
        /// Schema selects the entry to change. If no schema with that name exists, the call fails
        /// with error 15661079.
        /// </summary>
        private string SchemaField;
        
        /// <summary>
        /// UidAttribute names the attribute that holds the login name. UidNumberAttribute names the
        /// one that holds the numeric UID.
        /// </summary>
        private string UidAttributeField;
        
        private string UidNumberAttributeField;
        
        private string UniqueMemberAttributeField;
        
        /// <summary>
        /// The value is an attribute name, not a password. It says which LDAP attribute supplies
        /// the password field of passwd.
        /// </summary>
        private string UserPasswordAttributeField;
        
        /// <summary>
        /// This is also an attribute name, tied by its description to the user's sAMAccountName.
        /// </summary>
        private string WindowsAccountAttributeField;
        
        /// <summary>
        /// An attribute for CN element in groups.
        /// </summary>
        [XmlElement("cn-group-attribute")]
        public string CnGroupAttribute {
            get {
                return this.CnGroupAttributeField;
            }
            set {
                this.CnGroupAttributeField = value;
            }
        }
        
        /// <summary>
        /// An attribute for CN element in netgroups.
        /// </summary>
        [XmlElement("cn-netgroup-attribute")]
        public string CnNetgroupAttribute {
            get {
                return this.CnNetgroupAttributeField;
            }
            set {
                this.CnNetgroupAttributeField = value;
            }
        }
        
        /// <summary>
        /// A comment for the LDAP client schema.
        /// </summary>
        [XmlElement("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        /// <summary>
        /// An attribute to determine whether the schema is RFC 2307 compliant or AD specific.
        /// </summary>
        [XmlElement("enable-rfc2307bis")]
        public System.Nullable<bool> EnableRfc2307bis {
            get {
                return this.EnableRfc2307bisField;
            }
            set {
                this.EnableRfc2307bisField = value;
                // Any assignment sets EnableRfc2307bisSpecified, including null. It is the only
                // flag-tracked member of this class, and XmlSerializer reads the flag before
                // writing enable-rfc2307bis.
                this.EnableRfc2307bisSpecified = true;
            }
        }
        
        /// <summary>
        /// An attribute for GECOS field in passwd.
        /// </summary>
        [XmlElement("gecos-attribute")]
        public string GecosAttribute {
            get {
                return this.GecosAttributeField;
            }
            set {
                this.GecosAttributeField = value;
            }
        }
        
        /// <summary>
        /// An attribute for GID in group and passwd.
        /// </summary>
        [XmlElement("gid-number-attribute")]
        public string GidNumberAttribute {
            get {
                return this.GidNumberAttributeField;
            }
            set {
                this.GidNumberAttributeField = value;
            }
        }
        
        /// <summary>
        /// Object class of RFC2307 bis LDAP objects holding netgroups.
        /// </summary>
        [XmlElement("group-of-unique-names-object-class")]
        public string GroupOfUniqueNamesObjectClass {
            get {
                return this.GroupOfUniqueNamesObjectClassField;
            }
            set {
                this.GroupOfUniqueNamesObjectClassField = value;
            }
        }
        
        /// <summary>
        /// An attribute for home directory field in passwd.
        /// </summary>
        [XmlElement("home-directory-attribute")]
        public string HomeDirectoryAttribute {
            get {
                return this.HomeDirectoryAttributeField;
            }
            set {
                this.HomeDirectoryAttributeField = value;
            }
        }
        
        /// <summary>
        /// An attribute for login shell in passwd.
        /// </summary>
        [XmlElement("login-shell-attribute")]
        public string LoginShellAttribute {
            get {
                return this.LoginShellAttributeField;
            }
            set {
                this.LoginShellAttributeField = value;
            }
        }
        
        /// <summary>
        /// An attribute for members in netgroups.
        /// </summary>
        [XmlElement("member-nis-netgroup-attribute")]
        public string MemberNisNetgroupAttribute {
            get {
                return this.MemberNisNetgroupAttributeField;
            }
            set {
                this.MemberNisNetgroupAttributeField = value;
            }
        }
        
        /// <summary>
        /// An attribute for groups' members.
        /// </summary>
        [XmlElement("member-uid-attribute")]
        public string MemberUidAttribute {
            get {
                return this.MemberUidAttributeField;
            }
            set {
                this.MemberUidAttributeField = value;
            }
        }
        
        /// <summary>
        /// An attribute for the value of the nismap entry in a
        /// LDAP object of class nisObject.
        /// </summary>
        [XmlElement("nis-mapentry-attribute")]
        public string NisMapentryAttribute {
            get {
                return this.NisMapentryAttributeField;
            }
            set {
                this.NisMapentryAttributeField = value;
            }
        }
        
        /// <summary>
        /// An attribute for the value of the nis map in a LDAP
        /// object of class nisObject.
        /// </summary>
        [XmlElement("nis-mapname-attribute")]
        public string NisMapnameAttribute {
            get {
                return this.NisMapnameAttributeField;
            }
            set {
                this.NisMapnameAttributeField = value;
            }
        }
        
        /// <summary>
        /// Object class for Netgroup LDAP objects.
        /// </summary>
        [XmlElement("nis-netgroup-object-class")]
        public string NisNetgroupObjectClass {
            get {
                return this.NisNetgroupObjectClassField;
            }
            set {
                this.NisNetgroupObjectClassField = value;
            }
        }
        
        /// <summary>
        /// An attribute for netgroup triples in netgroups.
        /// </summary>
        [XmlElement("nis-netgroup-triple-attribute")]
        public string NisNetgroupTripleAttribute {
            get {
                return this.NisNetgroupTripleAttributeField;
            }
            set {
                this.NisNetgroupTripleAttributeField = value;
            }
        }
        
        /// <summary>
        /// An Object class for nis-netgroup and other LDAP objects.
        /// </summary>
        [XmlElement("nis-object-class")]
        public string NisObjectClass {
            get {
                return this.NisObjectClassField;
            }
            set {
                this.NisObjectClassField = value;
            }
        }
        
        /// <summary>
        /// Object class of RFC2307 bis LDAP objects holding POSIX User information.
        /// </summary>
        [XmlElement("posix-account-object-class")]
        public string PosixAccountObjectClass {
            get {
                return this.PosixAccountObjectClassField;
            }
            set {
                this.PosixAccountObjectClassField = value;
            }
        }
        
        /// <summary>
        /// Object class of RFC2307 bis LDAP objects holding POSIX Groups.
        /// </summary>
        [XmlElement("posix-group-object-class")]
        public string PosixGroupObjectClass {
            get {
                return this.PosixGroupObjectClassField;
            }
            set {
                this.PosixGroupObjectClassField = value;
            }
        }
        
        /// <summary>
        /// Schema name.
        /// </summary>
        [XmlElement("schema")]
        public string Schema {
            get {
                return this.SchemaField;
            }
            set {
                this.SchemaField = value;
            }
        }
        
        /// <summary>
        /// Attribute for UID in ldap schema.
        /// </summary>
        [XmlElement("uid-attribute")]
        public string UidAttribute {
            get {
                return this.UidAttributeField;
            }
            set {
                this.UidAttributeField = value;
            }
        }
        
        /// <summary>
        /// An attribute for UID in passwd.
        /// </summary>
        [XmlElement("uid-number-attribute")]
        public string UidNumberAttribute {
            get {
                return this.UidNumberAttributeField;
            }
            set {
                this.UidNumberAttributeField = value;
            }
        }
        
        /// <summary>
        /// An attribute for groups' members in groups.
        /// </summary>
        [XmlElement("unique-member-attribute")]
        public string UniqueMemberAttribute {
            get {
                return this.UniqueMemberAttributeField;
            }
            set {
                this.UniqueMemberAttributeField = value;
            }
        }
        
        /// <summary>
        /// An attribute for password field in passwd.
        /// </summary>
        [XmlElement("user-password-attribute")]
        public string UserPasswordAttribute {
            get {
                return this.UserPasswordAttributeField;
            }
            set {
                this.UserPasswordAttributeField = value;
            }
        }
        
        /// <summary>
        /// An attribute to hardcode Windows user based on the user's sAMAccountName in ldap schema.
        /// </summary>
        [XmlElement("windows-account-attribute")]
        public string WindowsAccountAttribute {
            get {
                return this.WindowsAccountAttributeField;
            }
            set {
                this.WindowsAccountAttributeField = value;
            }
        }
    }
}
