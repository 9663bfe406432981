/*
 * Maps remote storage management calls to XML through XmlSerializer attributes, with namespaces
 * grouping related calls. Each request class takes its XML root name from the call, derives from
 * NaApi with its paired result class as the type argument, and exposes one property per parameter
 * element. The result classes here all use the root name results and derive from ApiResult, so the
 * generic argument, not the XML root, ties a response to its request. Most optional value-type
 * members are nullable, backed by a private field and a public XmlIgnore flag ending in Specified
 * that the setter raises, so XmlSerializer writes the element only after assignment. Classes
 * deriving from NaSerializable describe nested records rather than calls.
 */
namespace GaldaLor.Filer.Vserver.Clone {
    [global::System.Xml.Serialization.XmlRootAttribute("clone-create")]
    public partial class CloneCreate : global::GaldaLor.NaApi<CloneCreateResult> {
        /// <summary>
        /// Backing value for Autodelete; it stays null until the property is assigned or filled
        /// while reading XML.
        /// </summary>
        private bool? AutodeleteField;
        /// <summary>
        /// Serializer gate for the autodelete element: XmlSerializer writes the element only while
        /// this is true. The Autodelete setter turns it on and nothing in this class turns it off,
        /// so a caller who wants to drop the element after setting it must clear this flag
        /// directly.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutodeleteSpecified;
        /// <summary>
        /// Block ranges have no Specified partner; a null array leaves the whole block-ranges list
        /// out of the request.
        /// </summary>
        private GaldaLor.Filer.Vserver.Clone.BlockRange[] BlockRangesField;
        private bool? DestinationExistsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DestinationExistsSpecified;
        /// <summary>
        /// String parameters like this one rely on null alone to mean unset, because XmlSerializer
        /// omits a null element and there is no flag to consult.
        /// </summary>
        private string DestinationPathField;
        private bool? IgnoreLocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreLocksSpecified;
        private bool? IgnoreStreamsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreStreamsSpecified;
        private string QosPolicyGroupNameField;
        private string SnapshotNameField;
        private string SourcePathField;
        private bool? SpaceReserveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceReserveSpecified;
        /// <summary>
        /// Passed through as a plain string; this class does no format check on the token value.
        /// </summary>
        private string TokenUuidField;
        private string VolumeField;
        /// <summary>Autodelete parameter</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("autodelete")]
        public bool? Autodelete {
            // Returns the stored nullable value; reading it never changes AutodeleteSpecified.
            get {
                return this.AutodeleteField;
            }
            // Any assignment, null included, marks the element as specified. For example,
            // Autodelete = false still sends the autodelete element with false, which is how an
            // explicit false is told apart from leaving the option unset.
            set {
                this.AutodeleteField = value;
                this.AutodeleteSpecified = true;
            }
        }

        /// <summary>Block ranges</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("block-ranges")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("block-range")]
        public GaldaLor.Filer.Vserver.Clone.BlockRange[] BlockRanges {
            // Hands back the same array instance the caller stored, so later edits to that array
            // change what gets serialized.
            get {
                return this.BlockRangesField;
            }
            // Stores the reference without copying or validating it; an empty array yields an
            // empty block-ranges wrapper, while null omits the wrapper entirely.
            set {
                this.BlockRangesField = value;
            }
        }

        /// <summary>Destination exists if present</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("destination-exists")]
        public bool? DestinationExists {
            get {
                return this.DestinationExistsField;
            }
            // Same pattern as Autodelete: raising the flag here means DestinationExists = false is
            // still written rather than dropped.
            set {
                this.DestinationExistsField = value;
                this.DestinationExistsSpecified = true;
            }
        }

        /// <summary>Destination path for new file</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("destination-path")]
        public string DestinationPath {
            // Null keeps destination-path out of the request; no default path is filled in by this
            // class.
            get {
                return this.DestinationPathField;
            }
            set {
                this.DestinationPathField = value;
            }
        }

        /// <summary>Whether or not to ignore locks</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ignore-locks")]
        public bool? IgnoreLocks {
            get {
                return this.IgnoreLocksField;
            }
            set {
                // Storing the value before raising the flag keeps the pair consistent for any
                // reader that checks IgnoreLocksSpecified first.
                this.IgnoreLocksField = value;
                this.IgnoreLocksSpecified = true;
            }
        }

        /// <summary>Indicates whether the cloned file should
        /// ignore NTFS data streams.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ignore-streams")]
        public bool? IgnoreStreams {
            get {
                return this.IgnoreStreamsField;
            }
            set {
                // After IgnoreStreams is set, even back to null, the flag remains true until
                // cleared by hand.
                this.IgnoreStreamsField = value;
                this.IgnoreStreamsSpecified = true;
            }
        }

        /// <summary>QoS policy group name</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("qos-policy-group-name")]
        public string QosPolicyGroupName {
            get {
                return this.QosPolicyGroupNameField;
            }
            // Stored as given; a null name omits qos-policy-group-name instead of sending an empty
            // element.
            set {
                this.QosPolicyGroupNameField = value;
            }
        }

        /// <summary>Snapshot name from which the clone is created</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("snapshot-name")]
        public string SnapshotName {
            get {
                return this.SnapshotNameField;
            }
            set {
                // The snapshot name is independent of SourcePath here; nothing in this class
                // checks that both or either are set.
                this.SnapshotNameField = value;
            }
        }

        /// <summary>Source file</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("source-path")]
        public string SourcePath {
            get {
                return this.SourcePathField;
            }
            set {
                // Source and destination paths are plain strings; this class does not compare them
                // or check that they differ.
                this.SourcePathField = value;
            }
        }

        /// <summary>Whether or not space should be reserved</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("space-reserve")]
        public bool? SpaceReserve {
            get {
                return this.SpaceReserveField;
            }
            set {
                // As with the other bool? options, setting SpaceReserve is what makes
                // space-reserve appear in the request at all.
                this.SpaceReserveField = value;
                this.SpaceReserveSpecified = true;
            }
        }

        /// <summary>Token UUID</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("token-uuid")]
        public string TokenUuid {
            get {
                return this.TokenUuidField;
            }
            set {
                // Any string is accepted; null keeps token-uuid out of the request.
                this.TokenUuidField = value;
            }
        }

        /// <summary>Volume which will hold clone</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                // Null leaves the volume element out of the request.
                this.VolumeField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CloneCreateResult : global::GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.Cifs {
    [global::System.Xml.Serialization.XmlRootAttribute("cifs-server-add-netbios-aliases")]
    public partial class CifsServerAddNetbiosAliases : global::GaldaLor.NaApi<CifsServerAddNetbiosAliasesResult> {
        /// <summary>
        /// Alias names become netbios-name children of one netbios-aliases element, in array order;
        /// for example a two-item array yields two netbios-name elements.
        /// </summary>
        private string[] NetbiosAliasesField;
        /// <summary>List of alias names</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("netbios-aliases")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("netbios-name")]
        public string[] NetbiosAliases {
            get {
                // Returns the stored array itself, not a copy, so mutating it changes the next
                // serialization.
                return this.NetbiosAliasesField;
            }
            set {
                // No trimming or duplicate filtering is done; each array entry is written as
                // given.
                this.NetbiosAliasesField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsServerAddNetbiosAliasesResult : global::GaldaLor.ApiResult {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("cifs-local-group-members-add-members")]
    public partial class CifsLocalGroupMembersAddMembers : global::GaldaLor.NaApi<CifsLocalGroupMembersAddMembersResult> {
        /// <summary>
        /// The target group name; null omits group-name from the request.
        /// </summary>
        private string GroupNameField;
        /// <summary>
        /// Each member name is written as its own cifs-name element inside member-names; duplicates
        /// in the array are sent as duplicates since nothing here filters them.
        /// </summary>
        private string[] MemberNamesField;
        /// <summary>Group name</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("group-name")]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }

        /// <summary>List of user name</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("member-names")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("cifs-name")]
        public string[] MemberNames {
            get {
                return this.MemberNamesField;
            }
            set {
                // An empty array produces an empty member-names wrapper; null drops the wrapper.
                this.MemberNamesField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsLocalGroupMembersAddMembersResult : global::GaldaLor.ApiResult {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("cifs-domain-preferred-dc-get-iter")]
    public partial class CifsDomainPreferredDcGetIter : global::GaldaLor.NaApi<CifsDomainPreferredDcGetIterResult> {
        /// <summary>
        /// Template record sent under desired-attributes; it shares its type with the items of the
        /// result's AttributesList.
        /// </summary>
        private GaldaLor.Filer.Vserver.Cifs.CifsDomainPreferredDc DesiredAttributesField;
        /// <summary>
        /// Page-size limit, written as max-records only once MaxRecords has been assigned.
        /// </summary>
        private long? MaxRecordsField;
        /// <summary>
        /// Set by the MaxRecords setter; clear it by hand to stop sending max-records after a value
        /// was assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Vserver.Cifs.CifsDomainPreferredDc QueryField;
        /// <summary>
        /// Continuation string for paged reads; null on a first request leaves the tag element out.
        /// </summary>
        private string TagField;
        /// <summary>
        /// Null omits desired-attributes from the request.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Vserver.Cifs.CifsDomainPreferredDc DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>
        /// The long? type and its Specified flag follow the same rule as the bool? options in
        /// CloneCreate: assigning even null raises the flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                // Raising MaxRecordsSpecified here is what lets the limit reach the XML.
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// Sent under query and typed as the same CifsDomainPreferredDc record as DesiredAttributes
        /// and the returned list items.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Vserver.Cifs.CifsDomainPreferredDc Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }

        /// <summary>
        /// Written as the tag element when non-null; the result class exposes NextTag as a string
        /// of the same kind for the following request.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsDomainPreferredDcGetIterResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Items are read from cifs-domain-preferred-dc elements inside attributes-list; if the
        /// wrapper is absent the array stays null rather than empty.
        /// </summary>
        private GaldaLor.Filer.Vserver.Cifs.CifsDomainPreferredDc[] AttributesListField;
        /// <summary>
        /// Continuation string read from next-tag; it can be copied into the request's Tag to ask
        /// for the following page.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// Unlike MaxRecords in the request, this count has no Specified flag; if num-records is
        /// absent the property simply stays null.
        /// </summary>
        private long? NumRecordsField;
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("cifs-domain-preferred-dc")]
        public GaldaLor.Filer.Vserver.Cifs.CifsDomainPreferredDc[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Vserver {
    [global::System.Xml.Serialization.XmlRootAttribute("vserver-unlock")]
    public partial class VserverUnlock : global::GaldaLor.NaApi<VserverUnlockResult> {
        /// <summary>
        /// Backing value for Force; null until assigned.
        /// </summary>
        private bool? ForceField;
        /// <summary>
        /// Raised by the Force setter; while false, XmlSerializer leaves the force element out.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        /// <summary>
        /// Target name; null omits vserver-name from the request.
        /// </summary>
        private string VserverNameField;
        /// <summary>Force the unlocking.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("force")]
        public bool? Force {
            get {
                return this.ForceField;
            }
            set {
                // Storing the value and raising the flag together means Force = false is sent
                // explicitly instead of being dropped.
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }

        /// <summary>Vserver Name</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver-name")]
        public string VserverName {
            get {
                return this.VserverNameField;
            }
            set {
                this.VserverNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VserverUnlockResult : global::GaldaLor.ApiResult {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("vserver-create")]
    public partial class VserverCreate : global::GaldaLor.NaApi<VserverCreateResult> {
        private string AntivirusOnAccessPolicyField;
        private string CommentField;
        private string IpspaceField;
        /// <summary>
        /// Nullable so an unset value differs from false; the flag below decides whether
        /// is-repository-vserver is written.
        /// </summary>
        private bool? IsRepositoryVserverField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRepositoryVserverSpecified;
        private string LanguageField;
        /// <summary>
        /// Array order is the order in which nmswitch elements are written under
        /// name-mapping-switch.
        /// </summary>
        private string[] NameMappingSwitchField;
        /// <summary>
        /// Array order is the order in which nsswitch elements are written under
        /// name-server-switch.
        /// </summary>
        private string[] NameServerSwitchField;
        private string QuotaPolicyField;
        /// <summary>
        /// Written as return-record only once assigned; the response side is VserverCreateResult,
        /// which reads a result element into its Result property.
        /// </summary>
        private bool? ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        private string RootVolumeField;
        private string RootVolumeAggregateField;
        private string RootVolumeSecurityStyleField;
        private string SnapshotPolicyField;
        private string VserverNameField;
        private string VserverSubtypeField;
        /// <summary>Name of antivirus-on-access-policy being attached to a
        /// vserver.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("antivirus-on-access-policy")]
        public string AntivirusOnAccessPolicy {
            get {
                // Returns the policy name as stored; null means antivirus-on-access-policy is not
                // sent.
                return this.AntivirusOnAccessPolicyField;
            }
            set {
                this.AntivirusOnAccessPolicyField = value;
            }
        }

        /// <summary>Vserver comment.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }

        /// <summary>Ipspace name</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ipspace")]
        public string Ipspace {
            get {
                return this.IpspaceField;
            }
            set {
                this.IpspaceField = value;
            }
        }

        /// <summary>Indicates if this is a repository vserver.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-repository-vserver")]
        public bool? IsRepositoryVserver {
            get {
                return this.IsRepositoryVserverField;
            }
            set {
                // Setting this option, even to false, raises IsRepositoryVserverSpecified so the
                // element appears in the request.
                this.IsRepositoryVserverField = value;
                this.IsRepositoryVserverSpecified = true;
            }
        }

        /// <summary>Language to use for vserver</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("language")]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                this.LanguageField = value;
            }
        }

        /// <summary>Name mapping switch order for vserver</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("name-mapping-switch")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("nmswitch")]
        public string[] NameMappingSwitch {
            get {
                // Returns the stored array instance, so edits to it after assignment affect what
                // is serialized.
                return this.NameMappingSwitchField;
            }
            set {
                this.NameMappingSwitchField = value;
            }
        }

        /// <summary>Name server switch order for vserver</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("name-server-switch")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("nsswitch")]
        public string[] NameServerSwitch {
            get {
                return this.NameServerSwitchField;
            }
            set {
                // Stores the reference without copying; reordering the array later changes the
                // written switch order.
                this.NameServerSwitchField = value;
            }
        }

        /// <summary>Quota policy name</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("quota-policy")]
        public string QuotaPolicy {
            get {
                return this.QuotaPolicyField;
            }
            set {
                this.QuotaPolicyField = value;
            }
        }

        /// <summary>Return record</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("return-record")]
        public bool? ReturnRecord {
            get {
                return this.ReturnRecordField;
            }
            set {
                // ReturnRecord = false still writes return-record with false because the flag is
                // raised regardless of value.
                this.ReturnRecordField = value;
                this.ReturnRecordSpecified = true;
            }
        }

        /// <summary>Root volume name for vserver</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("root-volume")]
        public string RootVolume {
            get {
                return this.RootVolumeField;
            }
            set {
                // Root volume name and its aggregate are set independently; nothing in this class
                // checks that they are given together.
                this.RootVolumeField = value;
            }
        }

        /// <summary>Aggregate for the new root volume</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("root-volume-aggregate")]
        public string RootVolumeAggregate {
            get {
                return this.RootVolumeAggregateField;
            }
            set {
                this.RootVolumeAggregateField = value;
            }
        }

        /// <summary>Root volume security style</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("root-volume-security-style")]
        public string RootVolumeSecurityStyle {
            get {
                return this.RootVolumeSecurityStyleField;
            }
            set {
                // Any string is accepted; this class does not validate the style value.
                this.RootVolumeSecurityStyleField = value;
            }
        }

        /// <summary>SnapshotPolicy</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("snapshot-policy")]
        public string SnapshotPolicy {
            get {
                return this.SnapshotPolicyField;
            }
            set {
                this.SnapshotPolicyField = value;
            }
        }

        /// <summary>name of vserver to create</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver-name")]
        public string VserverName {
            get {
                return this.VserverNameField;
            }
            set {
                this.VserverNameField = value;
            }
        }

        /// <summary>Subtype of vserver to create</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver-subtype")]
        public string VserverSubtype {
            get {
                return this.VserverSubtypeField;
            }
            set {
                this.VserverSubtypeField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VserverCreateResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Stays null when the response carries no result element.
        /// </summary>
        private GaldaLor.Filer.Cluster.Vserver.VserverInfo ResultField;
        /// <summary>The created Vserver</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("result")]
        public GaldaLor.Filer.Cluster.Vserver.VserverInfo Result {
            get {
                return this.ResultField;
            }
            set {
                // Stored without copying; the VserverInfo instance is shared with whoever assigned
                // it.
                this.ResultField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.VserverPeerTransition {
    [global::System.Xml.Serialization.XmlRootAttribute("vserver-peer-transition-get")]
    public partial class VserverPeerTransitionGet : global::GaldaLor.NaApi<VserverPeerTransitionGetResult> {
        /// <summary>
        /// Template record sent under desired-attributes; the same VserverPeerTransitionInfo type
        /// is what the result's Attributes property returns.
        /// </summary>
        private GaldaLor.Filer.Cluster.VserverPeerTransition.VserverPeerTransitionInfo DesiredAttributesField;
        /// <summary>
        /// Null omits local-vserver from the request.
        /// </summary>
        private string LocalVserverField;
        /// <summary>
        /// Null omits src-filer-name from the request.
        /// </summary>
        private string SrcFilerNameField;
        /// <summary>
        /// This request carries no Specified flags, since every parameter is a reference type.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.VserverPeerTransition.VserverPeerTransitionInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("local-vserver")]
        public string LocalVserver {
            get {
                return this.LocalVserverField;
            }
            set {
                this.LocalVserverField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("src-filer-name")]
        public string SrcFilerName {
            get {
                return this.SrcFilerNameField;
            }
            set {
                this.SrcFilerNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VserverPeerTransitionGetResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Filled from the attributes element of the response; null if that element is absent.
        /// </summary>
        private GaldaLor.Filer.Cluster.VserverPeerTransition.VserverPeerTransitionInfo AttributesField;
        [global::System.Xml.Serialization.XmlElementAttribute("attributes")]
        public GaldaLor.Filer.Cluster.VserverPeerTransition.VserverPeerTransitionInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Volume {
    [global::System.Xml.Serialization.XmlRootAttribute("volume-move-trigger-cutover")]
    public partial class VolumeMoveTriggerCutover : global::GaldaLor.NaApi<VolumeMoveTriggerCutoverResult> {
        /// <summary>
        /// Backing value for Force; nullable so an unset value differs from false.
        /// </summary>
        private bool? ForceField;
        /// <summary>
        /// Raised by the Force setter; the force element is written only while this is true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        /// <summary>
        /// Null omits source-volume from the request.
        /// </summary>
        private string SourceVolumeField;
        /// <summary>
        /// Null omits vserver from the request.
        /// </summary>
        private string VserverField;
        /// <summary>Performs the cutover action even if the system is
        /// outside the specified 'cutover-window'.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("force")]
        public bool? Force {
            get {
                return this.ForceField;
            }
            set {
                // Same rule as the other bool? options: Force = false still sends force with
                // false.
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }

        /// <summary>Name of the rw source volume or clone of a volume
        /// being moved.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("source-volume")]
        public string SourceVolume {
            get {
                return this.SourceVolumeField;
            }
            set {
                this.SourceVolumeField = value;
            }
        }

        /// <summary>Name of the Vserver that hosts the source volume.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VolumeMoveTriggerCutoverResult : global::GaldaLor.ApiResult {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("volume-move-start")]
    public partial class VolumeMoveStart : global::GaldaLor.NaApi<VolumeMoveStartResult> {
        /// <summary>
        /// Plain string; this class does not restrict which action names are accepted.
        /// </summary>
        private string CutoverActionField;
        /// <summary>
        /// int? with its own flag, so zero is sent when assigned and not treated as unset.
        /// </summary>
        private int? CutoverAttemptsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoverAttemptsSpecified;
        /// <summary>
        /// int? with its own flag; the element is written only after CutoverWindow has been
        /// assigned.
        /// </summary>
        private int? CutoverWindowField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoverWindowSpecified;
        /// <summary>
        /// Null omits dest-aggr from the request.
        /// </summary>
        private string DestAggrField;
        /// <summary>
        /// Nullable so leaving it unset differs from sending false.
        /// </summary>
        private bool? PerformValidationOnlyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformValidationOnlySpecified;
        private string SourceVolumeField;
        private string VserverField;
        /// <summary>Cutover action to take if cutover fails.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("cutover-action")]
        public string CutoverAction {
            get {
                return this.CutoverActionField;
            }
            set {
                this.CutoverActionField = value;
            }
        }

        /// <summary>Maximum cutover attempts.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("cutover-attempts")]
        public int? CutoverAttempts {
            get {
                return this.CutoverAttemptsField;
            }
            set {
                this.CutoverAttemptsField = value;
                // Setting CutoverAttempts = 0 raises the flag, so cutover-attempts is written with
                // 0.
                this.CutoverAttemptsSpecified = true;
            }
        }

        /// <summary>Specifies the cutover window to shorten the guarded
        /// transactional outage time.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("cutover-window")]
        public int? CutoverWindow {
            get {
                return this.CutoverWindowField;
            }
            set {
                this.CutoverWindowField = value;
                // Raising the flag here is what makes cutover-window appear in the request.
                this.CutoverWindowSpecified = true;
            }
        }

        /// <summary>Name of the destination aggregate</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("dest-aggr")]
        public string DestAggr {
            get {
                return this.DestAggrField;
            }
            set {
                this.DestAggrField = value;
            }
        }

        /// <summary>If true, performs validation checks only. Otherwise,
        /// performs volume move operation.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("perform-validation-only")]
        public bool? PerformValidationOnly {
            get {
                return this.PerformValidationOnlyField;
            }
            set {
                this.PerformValidationOnlyField = value;
                // PerformValidationOnly = false still writes the element, because the flag does
                // not depend on the value.
                this.PerformValidationOnlySpecified = true;
            }
        }

        /// <summary>Name of the rw source volume or clone of a volume
        /// being moved.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("source-volume")]
        public string SourceVolume {
            get {
                return this.SourceVolumeField;
            }
            set {
                this.SourceVolumeField = value;
            }
        }

        /// <summary>Name of the Vserver that hosts the source volume.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VolumeMoveStartResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Error code read from result-error-code; null when that element is absent.
        /// </summary>
        private long? ResultErrorCodeField;
        /// <summary>
        /// Raised by the ResultErrorCode setter, so after a response is read it shows whether
        /// result-error-code was assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        /// <summary>
        /// Null when result-error-message is absent from the response.
        /// </summary>
        private string ResultErrorMessageField;
        /// <summary>
        /// Job identifier read from result-jobid as a decimal?, with its own Specified flag.
        /// </summary>
        private decimal? ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        /// <summary>
        /// Status text read from result-status; null when absent.
        /// </summary>
        private string ResultStatusField;
        [global::System.Xml.Serialization.XmlElementAttribute("result-error-code")]
        public long? ResultErrorCode {
            get {
                return this.ResultErrorCodeField;
            }
            set {
                // Deserialization assigns through this setter, which raises
                // ResultErrorCodeSpecified alongside the value.
                this.ResultErrorCodeField = value;
                this.ResultErrorCodeSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("result-error-message")]
        public string ResultErrorMessage {
            get {
                return this.ResultErrorMessageField;
            }
            set {
                this.ResultErrorMessageField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("result-jobid")]
        public decimal? ResultJobid {
            get {
                return this.ResultJobidField;
            }
            set {
                this.ResultJobidField = value;
                // Raising ResultJobidSpecified here keeps the flag in step with a value read from
                // result-jobid.
                this.ResultJobidSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("result-status")]
        public string ResultStatus {
            get {
                return this.ResultStatusField;
            }
            set {
                this.ResultStatusField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("volume-move-get-iter")]
    public partial class VolumeMoveGetIter : global::GaldaLor.NaApi<VolumeMoveGetIterResult> {
        /// <summary>
        /// Template record sent under desired-attributes; shares the VolumeMoveInfo type with the
        /// returned list items.
        /// </summary>
        private GaldaLor.Filer.Cluster.Volume.VolumeMoveInfo DesiredAttributesField;
        /// <summary>
        /// Backing value for MaxRecords; null until assigned.
        /// </summary>
        private long? MaxRecordsField;
        /// <summary>
        /// Raised by the MaxRecords setter; while false, max-records is not written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Query record of the same VolumeMoveInfo type; null omits the query element.
        /// </summary>
        private GaldaLor.Filer.Cluster.Volume.VolumeMoveInfo QueryField;
        /// <summary>
        /// Continuation string; null leaves the tag element out of the request.
        /// </summary>
        private string TagField;
        /// <summary>The attributes that should be returned.
        /// If not present all attributes for which information is
        /// available will be returned. If present, only the desired
        /// attributes for which information is available
        /// will be returned.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Volume.VolumeMoveInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>The maximum number of records to return in this call.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Assigning any value, null included, raises MaxRecordsSpecified.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>An optional query for the operation.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Volume.VolumeMoveInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }

        /// <summary>Tag from previous results (NULL=first time)</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                // A NextTag returned by VolumeMoveGetIterResult can be stored here for the
                // following request.
                this.TagField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VolumeMoveGetIterResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Items are read from volume-move-info elements inside attributes-list; null if the
        /// wrapper is absent.
        /// </summary>
        private GaldaLor.Filer.Cluster.Volume.VolumeMoveInfo[] AttributesListField;
        /// <summary>
        /// Continuation string read from next-tag.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// Count read from num-records; it has no Specified flag, unlike MaxRecords in the request.
        /// </summary>
        private long? NumRecordsField;
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("volume-move-info")]
        public GaldaLor.Filer.Cluster.Volume.VolumeMoveInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("volume-antivirus-attributes")]
    public partial class VolumeAntivirusAttributes : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Record type deriving from NaSerializable rather than NaApi, so it is nested data and not
        /// a call; its only element here is on-access-policy.
        /// </summary>
        private string OnAccessPolicyField;
        /// <summary>Name of the antivirus on-access-policy attached to the
        /// volume.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("on-access-policy")]
        public string OnAccessPolicy {
            get {
                return this.OnAccessPolicyField;
            }
            set {
                this.OnAccessPolicyField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Vmservices {
    [global::System.Xml.Serialization.XmlRootAttribute("vmservices-vsphere-credential-modify")]
    public partial class VmservicesVsphereCredentialModify : global::GaldaLor.NaApi<VmservicesVsphereCredentialModifyResult> {
        /// <summary>
        /// Null omits the node element from the request.
        /// </summary>
        private string NodeField;
        /// <summary>
        /// Stored and returned as given; this class applies no transformation before serialization.
        /// </summary>
        private string PasswordField;
        /// <summary>
        /// Null omits the server element from the request.
        /// </summary>
        private string ServerField;
        /// <summary>
        /// Null omits the username element from the request.
        /// </summary>
        private string UsernameField;
        /// <summary>
        /// The four parameters of this request are all strings, so none has a Specified flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("password")]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                this.PasswordField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("server")]
        public string Server {
            get {
                return this.ServerField;
            }
            set {
                this.ServerField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("username")]
        public string Username {
            get {
                return this.UsernameField;
            }
            set {
                this.UsernameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VmservicesVsphereCredentialModifyResult : global::GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Cluster.TapeMcInfo {
    [global::System.Xml.Serialization.XmlRootAttribute("tape-mc-info")]
    public partial class TapeMcInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Device record serialized as tape-mc-info; it derives from NaSerializable and is data
        /// rather than a request.
        /// </summary>
        private string AliasMappingField;
        private string AliasNameField;
        /// <summary>
        /// int? with its own flag; BlockNumber = 0 is written because assignment, not value, raises
        /// the flag.
        /// </summary>
        private int? BlockNumberField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlockNumberSpecified;
        /// <summary>
        /// Density entries are read from device-density-format elements inside density-formats;
        /// null if the wrapper is absent.
        /// </summary>
        private GaldaLor.Filer.Cluster.TapeMcInfo.DeviceDensityFormat[] DensityFormatsField;
        private string DescriptionField;
        private string DeviceIdField;
        private string DeviceIfTypeField;
        /// <summary>
        /// Device name entries are read from device-name-density elements inside device-names; null
        /// if the wrapper is absent.
        /// </summary>
        private GaldaLor.Filer.Cluster.TapeMcInfo.DeviceNameDensity[] DeviceNamesField;
        private string DeviceStateField;
        private string DeviceTypeField;
        private string ErrorField;
        /// <summary>
        /// int? with a Specified flag raised by the FileNumber setter.
        /// </summary>
        private int? FileNumberField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FileNumberSpecified;
        private string FunctionalStatusField;
        private string InitiatorField;
        private string NodeNameField;
        /// <summary>
        /// int? with a Specified flag raised by the ResidualCount setter.
        /// </summary>
        private int? ResidualCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResidualCountSpecified;
        private string ResvTypeField;
        private string SerialNumberField;
        private string WwnnField;
        private string WwpnField;
        /// <summary>Command result alias information.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("alias-mapping")]
        public string AliasMapping {
            get {
                return this.AliasMappingField;
            }
            set {
                this.AliasMappingField = value;
            }
        }

        /// <summary>The name associated with a device in a library</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("alias-name")]
        public string AliasName {
            get {
                return this.AliasNameField;
            }
            set {
                this.AliasNameField = value;
            }
        }

        /// <summary>Indicated a block number for load from or
        /// unload to mailslot</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("block-number")]
        public int? BlockNumber {
            get {
                return this.BlockNumberField;
            }
            set {
                this.BlockNumberField = value;
                // Raising the flag here makes block-number appear whenever BlockNumber has been
                // assigned.
                this.BlockNumberSpecified = true;
            }
        }

        /// <summary>List of densities supported by the device</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("density-formats")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("device-density-format")]
        public GaldaLor.Filer.Cluster.TapeMcInfo.DeviceDensityFormat[] DensityFormats {
            get {
                // Returns the stored array instance; callers see and can change the same array.
                return this.DensityFormatsField;
            }
            set {
                this.DensityFormatsField = value;
            }
        }

        /// <summary>Device description</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("description")]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }

        /// <summary>Scsi device id</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("device-id")]
        public string DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                this.DeviceIdField = value;
            }
        }

        /// <summary>The interface used to communicate with the device</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("device-if-type")]
        public string DeviceIfType {
            get {
                return this.DeviceIfTypeField;
            }
            set {
                this.DeviceIfTypeField = value;
            }
        }

        /// <summary>Complete list of device names for this device,
        /// and their densities</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("device-names")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("device-name-density")]
        public GaldaLor.Filer.Cluster.TapeMcInfo.DeviceNameDensity[] DeviceNames {
            get {
                // Returns the stored array instance; callers see and can change the same array.
                return this.DeviceNamesField;
            }
            set {
                this.DeviceNamesField = value;
            }
        }

        /// <summary>Device status</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("device-state")]
        public string DeviceState {
            get {
                return this.DeviceStateField;
            }
            set {
                this.DeviceStateField = value;
            }
        }

        /// <summary>The type of device, such as robot or tape_drive</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("device-type")]
        public string DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                this.DeviceTypeField = value;
            }
        }

        /// <summary>Command result error message</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("error")]
        public string Error {
            get {
                return this.ErrorField;
            }
            set {
                this.ErrorField = value;
            }
        }

        /// <summary>Indicated file number to navigate to</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("file-number")]
        public int? FileNumber {
            get {
                return this.FileNumberField;
            }
            set {
                this.FileNumberField = value;
                // Raising FileNumberSpecified keeps the flag in step with the assigned value.
                this.FileNumberSpecified = true;
            }
        }

        /// <summary>Services the device interfaces with</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("functional-status")]
        public string FunctionalStatus {
            get {
                return this.FunctionalStatusField;
            }
            set {
                this.FunctionalStatusField = value;
            }
        }

        /// <summary>Device Initiator number</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("initiator")]
        public string Initiator {
            get {
                return this.InitiatorField;
            }
            set {
                this.InitiatorField = value;
            }
        }

        /// <summary>The name of the node the device is attached to</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }

        /// <summary>Indicated unfinished operations for an I/O command</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("residual-count")]
        public int? ResidualCount {
            get {
                return this.ResidualCountField;
            }
            set {
                this.ResidualCountField = value;
                // ResidualCount = 0 still raises the flag, so a zero count is kept distinct from
                // an unset one.
                this.ResidualCountSpecified = true;
            }
        }

        /// <summary>Reservation Type for the device</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("resv-type")]
        public string ResvType {
            get {
                return this.ResvTypeField;
            }
            set {
                this.ResvTypeField = value;
            }
        }

        /// <summary>Device serial number.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("serial-number")]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }

        /// <summary>Device World Wide Node Name.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("wwnn")]
        public string Wwnn {
            get {
                return this.WwnnField;
            }
            set {
                this.WwnnField = value;
            }
        }

        /// <summary>Device World Wide Port Name.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("wwpn")]
        public string Wwpn {
            get {
                return this.WwpnField;
            }
            set {
                this.WwpnField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.System {
    [global::System.Xml.Serialization.XmlRootAttribute("system-node-get")]
    public partial class SystemNodeGet : global::GaldaLor.NaApi<SystemNodeGetResult> {
        /// <summary>
        /// Template record of the same NodeDetailsInfo type that SystemNodeGetResult returns in
        /// Attributes.
        /// </summary>
        private GaldaLor.Filer.Cluster.System.NodeDetailsInfo DesiredAttributesField;
        /// <summary>
        /// Null omits the node element from the request.
        /// </summary>
        private string NodeField;
        /// <summary>The set of Details that should be returned.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.System.NodeDetailsInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>Selects the Details for the specified node.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SystemNodeGetResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Filled from the attributes element of the response; null if that element is absent.
        /// </summary>
        private GaldaLor.Filer.Cluster.System.NodeDetailsInfo AttributesField;
        /// <summary>Node's details</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("attributes")]
        public GaldaLor.Filer.Cluster.System.NodeDetailsInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("system-api-type-entry-info")]
    public partial class SystemApiTypeEntryInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Null omits the name element.
        /// </summary>
        private string NameField;
        /// <summary>
        /// Entries are read from system-api-element-info elements inside type-elements.
        /// </summary>
        private GaldaLor.Filer.Cluster.System.SystemApiElementInfo[] TypeElementsField;
        /// <summary>Name of the type.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        /// <summary>A collection of elements that describes the attributes
        /// that are the constituents of this type.</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("type-elements")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("system-api-element-info")]
        public GaldaLor.Filer.Cluster.System.SystemApiElementInfo[] TypeElements {
            get {
                return this.TypeElementsField;
            }
            set {
                this.TypeElementsField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("system-api-entry-info")]
    public partial class SystemApiEntryInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Entries are read from system-api-element-info elements inside api-elements, the same
        /// item type used by SystemApiTypeEntryInfo.
        /// </summary>
        private GaldaLor.Filer.Cluster.System.SystemApiElementInfo[] ApiElementsField;
        private string NameField;
        /// <summary>A collection of elements that describes the elements
        /// of the API.</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("api-elements")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("system-api-element-info")]
        public GaldaLor.Filer.Cluster.System.SystemApiElementInfo[] ApiElements {
            get {
                return this.ApiElementsField;
            }
            set {
                this.ApiElementsField = value;
            }
        }

        /// <summary>
        /// Name element of the entry; null when absent.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("capability-info")]
    public partial class CapabilityInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Null omits object-name.
        /// </summary>
        private string ObjectNameField;
        /// <summary>
        /// Entries are read from operation-info elements inside operation-list; null if the wrapper
        /// is absent.
        /// </summary>
        private GaldaLor.Filer.Cluster.System.OperationInfo[] OperationListField;
        /// <summary>Indicates the name of the API object this information is
        /// pertaining to.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("object-name")]
        public string ObjectName {
            get {
                return this.ObjectNameField;
            }
            set {
                this.ObjectNameField = value;
            }
        }

        /// <summary>Presents a list of operations supported by the object.</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("operation-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("operation-info")]
        public GaldaLor.Filer.Cluster.System.OperationInfo[] OperationList {
            get {
                return this.OperationListField;
            }
            set {
                this.OperationListField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.StoragePool {
    [global::System.Xml.Serialization.XmlRootAttribute("storage-pool-delete")]
    public partial class StoragePoolDelete : global::GaldaLor.NaApi<StoragePoolDeleteResult> {
        /// <summary>
        /// The only parameter of this request; null omits storage-pool.
        /// </summary>
        private string StoragePoolField;
        /// <summary>Storage Pool Name</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("storage-pool")]
        public string StoragePool {
            get {
                return this.StoragePoolField;
            }
            set {
                this.StoragePoolField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StoragePoolDeleteResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Error code read from result-error-code; the same four-field layout appears in
        /// VolumeMoveStartResult.
        /// </summary>
        private long? ResultErrorCodeField;
        /// <summary>
        /// Raised by the ResultErrorCode setter when the value is assigned, including during
        /// deserialization.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        /// <summary>
        /// Job identifier read from result-jobid as a decimal?, with its own Specified flag.
        /// </summary>
        private decimal? ResultJobidField;
        /// <summary>
        /// Raised by the ResultJobid setter alongside the value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        /// <summary>
        /// Status text read from result-status; null when absent.
        /// </summary>
        private string ResultStatusField;
        [global::System.Xml.Serialization.XmlElementAttribute("result-error-code")]
        public long? ResultErrorCode {
            get {
                return this.ResultErrorCodeField;
            }
            set {
                this.ResultErrorCodeField = value;
                // Storing the value before raising the flag keeps the pair consistent.
                this.ResultErrorCodeSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("result-error-message")]
        public string ResultErrorMessage {
            get {
                return this.ResultErrorMessageField;
            }
            set {
                this.ResultErrorMessageField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("result-jobid")]
        public decimal? ResultJobid {
            get {
                return this.ResultJobidField;
            }
            set {
                this.ResultJobidField = value;
                // Assigning any value, null included, raises ResultJobidSpecified.
                this.ResultJobidSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("result-status")]
        public string ResultStatus {
            get {
                return this.ResultStatusField;
            }
            set {
                this.ResultStatusField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("storage-pool-add")]
    public partial class StoragePoolAdd : global::GaldaLor.NaApi<StoragePoolAddResult> {
        /// <summary>
        /// Nullable so leaving it unset differs from sending false.
        /// </summary>
        private bool? AutoGrowAggregatesField;
        /// <summary>
        /// Raised by the AutoGrowAggregates setter; while false, the element is omitted.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutoGrowAggregatesSpecified;
        /// <summary>
        /// Disk names are written as disk-name elements inside disk-list, in array order.
        /// </summary>
        private string[] DiskListField;
        /// <summary>
        /// Nullable so leaving it unset differs from sending false.
        /// </summary>
        private bool? SimulateField;
        /// <summary>
        /// Raised by the Simulate setter; while false, simulate is not written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SimulateSpecified;
        /// <summary>
        /// Null omits storage-pool from the request.
        /// </summary>
        private string StoragePoolField;
        /// <summary>Specifies whether to automatically grow aggregates.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("auto-grow-aggregates")]
        public bool? AutoGrowAggregates {
            get {
                return this.AutoGrowAggregatesField;
            }
            set {
                this.AutoGrowAggregatesField = value;
                // AutoGrowAggregates = false still writes the element, because the flag is raised
                // regardless of value.
                this.AutoGrowAggregatesSpecified = true;
            }
        }

        /// <summary>Disk Name List</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("disk-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("disk-name")]
        public string[] DiskList {
            get {
                // Returns the stored array instance, so edits after assignment affect what is
                // serialized.
                return this.DiskListField;
            }
            set {
                this.DiskListField = value;
            }
        }

        /// <summary>Simulate the storage-pool-add.</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("simulate")]
        public bool? Simulate {
            get {
                return this.SimulateField;
            }
            set {
                this.SimulateField = value;
                // Raising SimulateSpecified here is what puts simulate into the request.
                this.SimulateSpecified = true;
            }
        }

        /// <summary>Storage Pool Name</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("storage-pool")]
        public string StoragePool {
            get {
                return this.StoragePoolField;
            }
            set {
                this.StoragePoolField = value;
            }
        }
    }
}
