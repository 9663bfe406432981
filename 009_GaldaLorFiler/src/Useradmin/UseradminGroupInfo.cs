/*
 * Maps the useradmin-group-info element to properties for XmlSerializer. The element holds a name,
 * a comment, a rid string and two wrapped arrays: allowed capabilities and roles. Each array is
 * null when its wrapper element is absent. None of the properties carries a Specified flag.
 */
namespace GaldaLor.Filer.Useradmin {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("useradmin-group-info")]
    public partial class UseradminGroupInfo : NaSerializable {
        /// <summary>
        /// The capabilities are read from an allowed-capabilities wrapper with
        /// useradmin-capability-info children. An empty wrapper gives an empty array, not null.
        /// </summary>
        private UseradminCapabilityInfo[] AllowedCapabilitiesField;
        private string CommentField;
        private string NameField;
        /// <summary>
        /// Rid is kept as a string, exactly as given, and is not parsed.
        /// </summary>
        private string RidField;
        private UseradminRoleInfo[] UseradminRolesField;
        
        [System.Xml.Serialization.XmlArrayAttribute("allowed-capabilities")]
        [System.Xml.Serialization.XmlArrayItemAttribute("useradmin-capability-info")]
        public UseradminCapabilityInfo[] AllowedCapabilities {
            get {
                return this.AllowedCapabilitiesField;
            }
            set {
                this.AllowedCapabilitiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rid")]
        public string Rid {
            get {
                return this.RidField;
            }
            set {
                this.RidField = value;
            }
        }
        
        /// <summary>
        /// The roles are a separate array from AllowedCapabilities. Nothing here merges the two
        /// lists or checks that they agree.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("useradmin-roles")]
        [System.Xml.Serialization.XmlArrayItemAttribute("useradmin-role-info")]
        public UseradminRoleInfo[] UseradminRoles {
            get {
                return this.UseradminRolesField;
            }
            set {
                this.UseradminRolesField = value;
            }
        }
    }
}
