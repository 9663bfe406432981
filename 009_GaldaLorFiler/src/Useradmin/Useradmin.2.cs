/*
 * XML shapes for adding a role and listing groups. UseradminRoleInfo is a serializable element
 * that UseradminRoleAdd embeds under useradmin-role, so a role object is filled in first and then
 * assigned to the request. UseradminGroupList sends a group name and an optional verbose switch.
 * Its reply reads useradmin-group-info items into an array of UseradminGroupInfo.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Useradmin {
    using System = global::System;
    using global::System.Xml.Serialization;
    using global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("useradmin-role-info")]
    public partial class UseradminRoleInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Written in array order as useradmin-capability-info items inside allowed-capabilities; a
        /// null array omits the wrapper, while an empty array writes an empty one.
        /// </summary>
        private UseradminCapabilityInfo[] AllowedCapabilitiesField;
        
        private string CommentField;
        
        /// <summary>
        /// The role name, sent as plain text with no checks here.
        /// </summary>
        private string NameField;

        [System.Xml.Serialization.XmlArrayItemAttribute("useradmin-capability-info")]
        [System.Xml.Serialization.XmlArrayAttribute("allowed-capabilities")]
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
    }
    
    [System.Xml.Serialization.XmlRootAttribute("useradmin-role-add")]
    public partial class UseradminRoleAdd : GaldaLor.NaApi<UseradminRoleAddResult> {
        
        /// <summary>
        /// The role's name, comment and capabilities reach the request only through this element;
        /// null omits useradmin-role.
        /// </summary>
        private UseradminRoleInfo UseradminRoleField;

        [System.Xml.Serialization.XmlElementAttribute("useradmin-role")]
        public UseradminRoleInfo UseradminRole {
            get {
                return this.UseradminRoleField;
            }
            set {
                this.UseradminRoleField = value;
            }
        }
    }
    
    /// <summary>
    /// Declares no members, so adding a role yields no typed reply data beyond GaldaLor.ApiResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class UseradminRoleAddResult : GaldaLor.ApiResult {
    }
    
    [System.Xml.Serialization.XmlRootAttribute("useradmin-group-list")]
    public partial class UseradminGroupList : GaldaLor.NaApi<UseradminGroupListResult> {
        
        private string GroupNameField;
        
        /// <summary>
        /// Three-state: null when never set, otherwise true or false.
        /// </summary>
        private Nullable<bool> VerboseField;
        
        /// <summary>
        /// Raised by the Verbose setter on every assignment, including null, and never cleared.
        /// </summary>
        private bool VerboseSpecified;

        [System.Xml.Serialization.XmlElementAttribute("group-name")]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("verbose")]
        public bool? Verbose {
            get {
                return this.VerboseField;
            }
            set {
                this.VerboseField = value;
                this.VerboseSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class UseradminGroupListResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Null when the reply has no useradmin-groups element, and a zero-length array when the
        /// wrapper is empty.
        /// </summary>
        private UseradminGroupInfo[] UseradminGroupsField;

        [System.Xml.Serialization.XmlArrayAttribute("useradmin-groups")]
        [System.Xml.Serialization.XmlArrayItemAttribute("useradmin-group-info")]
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

#pragma warning restore 1591
