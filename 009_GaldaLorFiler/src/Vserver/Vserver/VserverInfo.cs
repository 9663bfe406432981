/*
 * Maps a vserver-info element into plain strings, five string arrays, one array of
 * VserverAggrInfo, two nullable bools and one nullable long. Only the two bools and the long are
 * paired with XmlIgnore'd Specified flags that their setters raise; strings and arrays are omitted
 * when null. Each array property names a wrapper element and an item element. Lists therefore
 * appear as an aggr-list element holding aggr-name children, rather than as repeated top-level
 * elements.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Vserver {
    [XmlRoot("vserver-info")]
    public partial class VserverInfo : NaSerializable {
        /// <summary>
        /// AggrList holds names as strings, while VserverAggrInfoList holds VserverAggrInfo
        /// objects. The two lists are read from separate elements and are not kept in step.
        /// </summary>
        private string[] AggrListField;
        private string[] AllowedProtocolsField;
        private string AntivirusOnAccessPolicyField;
        private string CommentField;
        private string[] DisallowedProtocolsField;
        /// <summary>
        /// Ipspace, Language, LdapDomain and NisDomain are text fields without flags; a null leaves
        /// their element out.
        /// </summary>
        private string IpspaceField;
        private bool? IsConfigLockedForChangesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsConfigLockedForChangesSpecified;
        private bool? IsRepositoryVserverField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRepositoryVserverSpecified;
        private string LanguageField;
        private string LdapDomainField;
        private string MaxVolumesField;
        private string[] NameMappingSwitchField;
        private string[] NameServerSwitchField;
        private string NisDomainField;
        private string OperationalStateField;
        private string OperationalStateStoppedReasonField;
        private string QosPolicyGroupField;
        private string QuotaPolicyField;
        /// <summary>
        /// RootVolume, RootVolumeAggregate and RootVolumeSecurityStyle are three independent
        /// strings; nothing here checks the aggregate against AggrList.
        /// </summary>
        private string RootVolumeField;
        private string RootVolumeAggregateField;
        private string RootVolumeSecurityStyleField;
        private string SnapshotPolicyField;
        /// <summary>
        /// State and OperationalState come from two different elements and are stored separately,
        /// with OperationalStateStoppedReason beside them as free text.
        /// </summary>
        private string StateField;
        private string UuidField;
        /// <summary>
        /// VolumeDeleteRetentionHours is the only numeric member, and its flag tells an unset value
        /// apart from a sent 0.
        /// </summary>
        private long? VolumeDeleteRetentionHoursField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeDeleteRetentionHoursSpecified;
        private VserverAggrInfo[] VserverAggrInfoListField;
        private string VserverNameField;
        private string VserverSubtypeField;
        private string VserverTypeField;
        /// <summary>
        /// With XmlArray, a null AggrList omits aggr-list entirely, whereas an empty array writes
        /// an empty aggr-list element, so a request can take either of two XML forms.
        /// </summary>
        [XmlArray("aggr-list"), XmlArrayItem("aggr-name")]
        public string[] AggrList
        {
            get { return AggrListField; }
            set { AggrListField = value; }
        }

        /// <summary>
        /// Allowed and disallowed protocols use the same item name, protocol, but live in different
        /// wrappers. A reply listing two protocols under allowed-protocols fills only
        /// AllowedProtocols, with two entries.
        /// </summary>
        [XmlArray("allowed-protocols"), XmlArrayItem("protocol")]
        public string[] AllowedProtocols
        {
            get { return AllowedProtocolsField; }
            set { AllowedProtocolsField = value; }
        }

        /// <summary>
        /// AntivirusOnAccessPolicy, QosPolicyGroup, QuotaPolicy and SnapshotPolicy are stored as
        /// names only, not as policy objects.
        /// </summary>
        [XmlElement("antivirus-on-access-policy")]
        public string AntivirusOnAccessPolicy {
            get {
                return this.AntivirusOnAccessPolicyField;
            }
            set {
                this.AntivirusOnAccessPolicyField = value;
            }
        }

        [XmlElement("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }

        [XmlArray("disallowed-protocols"), XmlArrayItem("protocol")]
        public string[] DisallowedProtocols
        {
            get { return DisallowedProtocolsField; }
            set { DisallowedProtocolsField = value; }
        }

        [XmlElement("ipspace")]
        public string Ipspace {
            get {
                return this.IpspaceField;
            }
            set {
                this.IpspaceField = value;
            }
        }

        [XmlElement("is-config-locked-for-changes")]
        public bool? IsConfigLockedForChanges {
            get {
                return this.IsConfigLockedForChangesField;
            }
            set {
                this.IsConfigLockedForChangesField = value;
                // Assigning false still raises the flag, so the element is written with false;
                // only an untouched property stays out.
                this.IsConfigLockedForChangesSpecified = true;
            }
        }

        [XmlElement("is-repository-vserver")]
        public bool? IsRepositoryVserver {
            get {
                return this.IsRepositoryVserverField;
            }
            set {
                this.IsRepositoryVserverField = value;
                // IsRepositoryVserver has its own flag; setting it does not affect
                // IsConfigLockedForChangesSpecified.
                this.IsRepositoryVserverSpecified = true;
            }
        }

        [XmlElement("language")]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                this.LanguageField = value;
            }
        }

        [XmlElement("ldap-domain")]
        public string LdapDomain {
            get {
                return this.LdapDomainField;
            }
            set {
                this.LdapDomainField = value;
            }
        }

        /// <summary>
        /// MaxVolumes is a string, not a number, so the reply's text is kept unparsed and callers
        /// must convert it themselves.
        /// </summary>
        [XmlElement("max-volumes")]
        public string MaxVolumes {
            get {
                return this.MaxVolumesField;
            }
            set {
                this.MaxVolumesField = value;
            }
        }

        /// <summary>
        /// Each nmswitch item becomes one array entry in document order; an empty
        /// name-mapping-switch element gives a zero-length array rather than null.
        /// </summary>
        [XmlArray("name-mapping-switch"), XmlArrayItem("nmswitch")]
        public string[] NameMappingSwitch
        {
            get { return NameMappingSwitchField; }
            set { NameMappingSwitchField = value; }
        }

        /// <summary>
        /// Same wrapper rule as NameMappingSwitch, with nsswitch items.
        /// </summary>
        [XmlArray("name-server-switch"), XmlArrayItem("nsswitch")]
        public string[] NameServerSwitch
        {
            get { return NameServerSwitchField; }
            set { NameServerSwitchField = value; }
        }

        [XmlElement("nis-domain")]
        public string NisDomain {
            get {
                return this.NisDomainField;
            }
            set {
                this.NisDomainField = value;
            }
        }

        [XmlElement("operational-state")]
        public string OperationalState {
            get {
                return this.OperationalStateField;
            }
            set {
                this.OperationalStateField = value;
            }
        }

        [XmlElement("operational-state-stopped-reason")]
        public string OperationalStateStoppedReason {
            get {
                return this.OperationalStateStoppedReasonField;
            }
            set {
                this.OperationalStateStoppedReasonField = value;
            }
        }

        [XmlElement("qos-policy-group")]
        public string QosPolicyGroup {
            get {
                return this.QosPolicyGroupField;
            }
            set {
                this.QosPolicyGroupField = value;
            }
        }

        [XmlElement("quota-policy")]
        public string QuotaPolicy {
            get {
                return this.QuotaPolicyField;
            }
            set {
                this.QuotaPolicyField = value;
            }
        }

        [XmlElement("root-volume")]
        public string RootVolume {
            get {
                return this.RootVolumeField;
            }
            set {
                this.RootVolumeField = value;
            }
        }

        [XmlElement("root-volume-aggregate")]
        public string RootVolumeAggregate {
            get {
                return this.RootVolumeAggregateField;
            }
            set {
                this.RootVolumeAggregateField = value;
            }
        }

        [XmlElement("root-volume-security-style")]
        public string RootVolumeSecurityStyle {
            get {
                return this.RootVolumeSecurityStyleField;
            }
            set {
                this.RootVolumeSecurityStyleField = value;
            }
        }

        [XmlElement("snapshot-policy")]
        public string SnapshotPolicy {
            get {
                return this.SnapshotPolicyField;
            }
            set {
                this.SnapshotPolicyField = value;
            }
        }

        [XmlElement("state")]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }

        /// <summary>
        /// Uuid is kept as a string; no format check or conversion to Guid happens here.
        /// </summary>
        [XmlElement("uuid")]
        public string Uuid {
            get {
                return this.UuidField;
            }
            set {
                this.UuidField = value;
            }
        }

        [XmlElement("volume-delete-retention-hours")]
        public long? VolumeDeleteRetentionHours {
            get {
                return this.VolumeDeleteRetentionHoursField;
            }
            set {
                this.VolumeDeleteRetentionHoursField = value;
                // Setting the value to 24 raises the flag and writes
                // <volume-delete-retention-hours>24</volume-delete-retention-hours>; setting null
                // also raises it.
                this.VolumeDeleteRetentionHoursSpecified = true;
            }
        }

        /// <summary>
        /// Items are vserver-aggr-info elements, each deserialized into one VserverAggrInfo.
        /// </summary>
        [XmlArray("vserver-aggr-info-list"), XmlArrayItem("vserver-aggr-info")]
        public VserverAggrInfo[] VserverAggrInfoList
        {
            get { return VserverAggrInfoListField; }
            set { VserverAggrInfoListField = value; }
        }

        /// <summary>
        /// VserverName, VserverSubtype and VserverType are independent strings, and the class does
        /// not relate the subtype to the type.
        /// </summary>
        [XmlElement("vserver-name")]
        public string VserverName {
            get {
                return this.VserverNameField;
            }
            set {
                this.VserverNameField = value;
            }
        }

        [XmlElement("vserver-subtype")]
        public string VserverSubtype {
            get {
                return this.VserverSubtypeField;
            }
            set {
                this.VserverSubtypeField = value;
            }
        }

        [XmlElement("vserver-type")]
        public string VserverType {
            get {
                return this.VserverTypeField;
            }
            set {
                this.VserverTypeField = value;
            }
        }
    }
}
