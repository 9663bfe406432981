namespace GaldaLor.Filer.Cluster.Gpo
{
    using global::GaldaLor.Filer.Cluster.Gpo;
    
    /// <summary>
    /// gpo restricted group defined info
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("gpo-restricted-group-defined-info")]
    public partial class GpoRestrictedGroupDefinedInfo : NaSerializable
    {
        private string GroupNameField;
        private string GroupPolicyNameField;
        private string LinkTypeField;
        private string[] MemberOfField;
        private string[] MembersField;
        private long? VersionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VersionSpecified;
        private string VserverField;
        /// <summary>
        /// Specifies the name of the restricted name.
        /// It can either be group name or user name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("group-name")]
        public string GroupName
        {
            get
            {
                // Holds one user or group name. GroupPolicyName and Vserver place it within a
                // policy and an SVM.
                return this.GroupNameField;
            }
            set
            {
                this.GroupNameField = value;
            }
        }
        
        /// <summary>
        /// Specifies the GPO name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("group-policy-name")]
        public string GroupPolicyName
        {
            get
            {
                return this.GroupPolicyNameField;
            }
            set
            {
                this.GroupPolicyNameField = value;
            }
        }
        
        /// <summary>
        /// Specifies the type of link in the Active Directory.
        /// Valid values are local, site, domain, and organizational_unit.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("link-type")]
        public string LinkType
        {
            get
            {
                // The value is spelled organizational_unit with an underscore. The string is sent
                // without any check here.
                return this.LinkTypeField;
            }
            set
            {
                this.LinkTypeField = value;
            }
        }
        
        /// <summary>
        /// Specifies the list of users and groups to
        /// which the restricted group belongs to.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("member-of")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("gpo-user-group")]
        public string[] MemberOf
        {
            get
            {
                // MemberOf and Members point in opposite directions. Members lists who may sit
                // inside this group, and MemberOf lists the groups it sits inside. Both serialize
                // as gpo-user-group items, so two entries give
                // <member-of><gpo-user-group>…</gpo-user-group><gpo-user-group>…</gpo-user-group></member-of>.
                return this.MemberOfField;
            }
            set
            {
                this.MemberOfField = value;
            }
        }
        
        /// <summary>
        /// Specifies the list of restricted users and groups allowed as
        /// members of the restricted group.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("members")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("gpo-user-group")]
        public string[] Members
        {
            get
            {
                // A null array omits the members element, while an empty array writes an empty
                // members element, so the two serialize differently.
                return this.MembersField;
            }
            set
            {
                this.MembersField = value;
            }
        }
        
        /// <summary>
        /// Specifies the current version of the restricted group.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("version")]
        public long? Version
        {
            get
            {
                return this.VersionField;
            }
            set
            {
                this.VersionField = value;
                // Any assignment, including one made while reading a reply, sets VersionSpecified,
                // so the value is written back if the object is serialized again.
                this.VersionSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the Vserver name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
