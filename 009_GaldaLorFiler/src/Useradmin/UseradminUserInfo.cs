/*
 * Describes one user as a useradmin-user-info XML element. It serves both as data returned by the
 * filer and as the payload UseradminUserModify sends in its useradmin-user element. Capabilities
 * and groups are wrapper arrays whose children XmlSerializer reads into UseradminCapabilityInfo
 * and UseradminGroupInfo objects, while the other members are single elements. The two
 * password-age properties pair with public Specified flags that XmlSerializer checks when writing,
 * so a modify request can leave those elements out entirely.
 */
namespace GaldaLor.Filer.Useradmin {
    
    /// <summary>
    /// Contains all information about a user, including
    /// information about group memberships and
    /// RBAC role capabilities.
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("useradmin-user-info")]
    public partial class UseradminUserInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Null leaves the allowed-capabilities wrapper out when serializing. A reply without that
        /// wrapper deserializes to null, not to an empty array.
        /// </summary>
        private UseradminCapabilityInfo[] AllowedCapabilitiesField;
        private string CommentField;
        private string FullNameField;
        private string NameField;
        /// <summary>
        /// Assigning PasswordMaximumAge, even to null, also sets PasswordMaximumAgeSpecified to
        /// true. Leaving it unassigned keeps the flag false, so XmlSerializer writes no
        /// password-maximum-age element.
        /// </summary>
        private long? PasswordMaximumAgeField;
        /// <summary>
        /// Public so XmlSerializer can read it, while XmlIgnore keeps it from becoming an element
        /// of its own. Setting it back to false after an assignment drops password-maximum-age from
        /// the output again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PasswordMaximumAgeSpecified;
        private long? PasswordMinimumAgeField;
        /// <summary>
        /// Follows the same pattern as the maximum age: assigning 30 sets this flag and writes
        /// password-minimum-age as 30. The flag also turns true when the element is read from a
        /// reply, because deserialization goes through the setter.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PasswordMinimumAgeSpecified;
        /// <summary>
        /// Carried as text exactly as received, not parsed into a number.
        /// </summary>
        private string RidField;
        private string StatusField;
        private UseradminGroupInfo[] UseradminGroupsField;
        [global::System.Xml.Serialization.XmlArrayAttribute("allowed-capabilities")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("useradmin-capability-info")]
        public UseradminCapabilityInfo[] AllowedCapabilities {
            get {
                return this.AllowedCapabilitiesField;
            }
            set {
                this.AllowedCapabilitiesField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("full-name")]
        public string FullName {
            get {
                return this.FullNameField;
            }
            set {
                this.FullNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("password-maximum-age")]
        public long? PasswordMaximumAge {
            get {
                return this.PasswordMaximumAgeField;
            }
            set {
                this.PasswordMaximumAgeField = value;
                this.PasswordMaximumAgeSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("password-minimum-age")]
        public long? PasswordMinimumAge {
            get {
                return this.PasswordMinimumAgeField;
            }
            set {
                this.PasswordMinimumAgeField = value;
                this.PasswordMinimumAgeSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("rid")]
        public string Rid {
            get {
                return this.RidField;
            }
            set {
                this.RidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        /// <summary>
        /// Each useradmin-group-info child of useradmin-groups becomes one UseradminGroupInfo in
        /// document order; the array is null when the wrapper is absent.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("useradmin-groups")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("useradmin-group-info")]
        public UseradminGroupInfo[] UseradminGroups {
            get {
                return this.UseradminGroupsField;
            }
            set {
                this.UseradminGroupsField = value;
            }
        }
    }
}
