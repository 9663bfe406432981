namespace GaldaLor.Filer.Vserver.Gpo {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Information about a restricted group configured by the group policy.
    ///</summary>
    [XmlRoot("gpo-restricted-group-defined-info")]
    public partial class GpoRestrictedGroupDefinedInfo : NaSerializable {
        private string GroupNameField;
        private string GroupPolicyNameField;
        private string LinkTypeField;
        private string[] MemberOfField;
        private string[] MembersField;
        private long? VersionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VersionSpecified;
        private string VserverField;
        
        /// <summary>
        ///Name of the group.
        ///</summary>
        [XmlElement("group-name")]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
        
        /// <summary>
        ///Name of the group policy.
        ///</summary>
        [XmlElement("group-policy-name")]
        public string GroupPolicyName {
            get {
                return this.GroupPolicyNameField;
            }
            set {
                this.GroupPolicyNameField = value;
            }
        }
        
        /// <summary>
        ///Link type of the group policy that has been applied.
        ///</summary>
        [XmlElement("link-type")]
        public string LinkType {
            get {
                return this.LinkTypeField;
            }
            set {
                this.LinkTypeField = value;
            }
        }
        
        /// <summary>
        ///List of groups in which this group is a member.
        ///</summary>
        [XmlArray("member-of")]
        [XmlArrayItem("gpo-user-group")]
        public string[] MemberOf {
            // A null array leaves out the member-of wrapper, while an empty array writes an empty
            // one. Each string becomes its own gpo-user-group element.
            get {
                return this.MemberOfField;
            }
            set {
                this.MemberOfField = value;
            }
        }
        
        /// <summary>
        ///List of objects that are members of this group.
        ///</summary>
        [XmlArray("members")]
        [XmlArrayItem("gpo-user-group")]
        public string[] Members {
            // Null and empty serialize differently here too. Each member is written as a separate
            // gpo-user-group element.
            get {
                return this.MembersField;
            }
            set {
                this.MembersField = value;
            }
        }
        
        /// <summary>
        ///Version of the group policy that has been applied.
        ///</summary>
        [XmlElement("version")]
        public long? Version {
            get {
                return this.VersionField;
            }
            set {
                // Version is nullable so that a missing element can be told apart from version
                // zero.
                this.VersionField = value;
                // The flag is set on every assignment, including null, so an assigned property is
                // always marked as present.
                this.VersionSpecified = true;
            }
        }
        
        /// <summary>
        ///Vserver hosting the CIFS server that the group
        ///policy is applied on.
        ///</summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
