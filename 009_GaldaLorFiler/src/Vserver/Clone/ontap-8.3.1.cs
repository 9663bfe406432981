/*
 * Maps management-API calls and their replies to XML through XmlSerializer attributes. Each
 * request class derives from NaApi<TResult>, its XmlRoot names the call, and TResult is the reply
 * class, rooted at "results", that a response is read into. Classes deriving from NaSerializable
 * are record shapes nested inside requests or replies. No member does more than store a value: the
 * serializer turns each property into the element named by its XmlElement or XmlArray attribute,
 * and optional value-typed members are Nullable, paired with an XmlIgnore'd Specified flag that
 * the setter raises and that decides whether the element is written. The get-iter requests share
 * one shape (desired-attributes, query, max-records, tag) and their replies another
 * (attributes-list, next-tag, num-records).
 */
using System;
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.Clone {
    using System = global::System;
    [XmlRootAttribute("clone-split-load-get-iter")]
    public partial class CloneSplitLoadGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Clone.CloneSplitLoadGetIterResult> {
        /// <summary>
        /// The record type comes from the Cluster.Clone namespace, not Vserver.Clone. The same
        /// CloneSplitLoadInfo type is written under desired-attributes and under query, and is read
        /// back as each item of the reply's attributes-list, so one record shape serves all three
        /// places.
        /// </summary>
        private global::GaldaLor.Filer.Cluster.Clone.CloneSplitLoadInfo DesiredAttributesField;
        /// <summary>
        /// Null until assigned. Whether max-records reaches the XML is decided by
        /// MaxRecordsSpecified, not by this value being null.
        /// </summary>
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// XmlSerializer treats a public bool named after a member plus "Specified" as that
        /// member's presence switch. False keeps max-records out of the output. When reading, the
        /// serializer sets the flag to true if the element was present. XmlIgnore stops the flag
        /// from becoming an element itself. The field is public, so a caller can set it back to
        /// false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Cluster.Clone.CloneSplitLoadInfo QueryField;
        /// <summary>
        /// A null string is left out of the XML, because XmlSerializer omits null reference members
        /// that are not marked IsNullable.
        /// </summary>
        private string TagField;
        /// <summary>
        /// Null omits the element. A non-null record is written as a nested desired-attributes
        /// element holding that record's own serialized members.
        /// </summary>
        [XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Clone.CloneSplitLoadInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Example: assigning 100 stores 100 and raises MaxRecordsSpecified, so
        /// &lt;max-records&gt;100&lt;/max-records&gt; is written. Never assigning it leaves the
        /// flag false, and nothing is written.
        /// </summary>
        [XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // The flag is raised on every assignment, including an assignment of null, and no
                // assignment lowers it. Only writing false to MaxRecordsSpecified withdraws the
                // element again.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// This must be an instance separate from DesiredAttributes if the two are meant to differ.
        /// Assigning one object to both properties writes identical contents under both elements.
        /// </summary>
        [XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Cluster.Clone.CloneSplitLoadInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// The string is stored and written exactly as given, with no trimming or validation. An
        /// empty string still produces an empty tag element, while null produces none.
        /// </summary>
        [XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class CloneSplitLoadGetIterResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Every reply class here shares the root name "results", so the root element alone cannot
        /// pick the type. The deserializer type has to come from the request's TResult. A "results"
        /// document with other children would still read into this class, and XmlSerializer skips
        /// elements it has no member for.
        /// </summary>
        private global::GaldaLor.Filer.Cluster.Clone.CloneSplitLoadInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// Items are read from an attributes-list wrapper whose children are named
        /// clone-split-load-info. A missing wrapper leaves the array null, and an empty wrapper
        /// yields a zero-length array, so readers must handle both.
        /// </summary>
        [XmlArrayAttribute("attributes-list")]
        [XmlArrayItemAttribute("clone-split-load-info")]
        public global::GaldaLor.Filer.Cluster.Clone.CloneSplitLoadInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Null when the reply has no next-tag element. Nothing in this class ties it to the
        /// request's Tag; a caller has to copy it across itself.
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Read from num-records. It has no Specified flag, so HasValue is the only sign of whether
        /// the element was present. Nothing here checks that it equals AttributesList.Length.
        /// </summary>
        [XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }

    [XmlRootAttribute("clone-deletion-get-iter")]
    public partial class CloneDeletionGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Clone.CloneDeletionGetIterResult> {
        /// <summary>
        /// Unlike the split-load request above, this pair takes its record type from Vserver.Clone.
        /// CloneDeletionInfo is used for desired-attributes, for query, and for each reply item.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Clone.CloneDeletionInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Same presence switch as in the split-load request. It stays false, and max-records stays
        /// out of the request, until MaxRecords is assigned or the flag is set directly.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Vserver.Clone.CloneDeletionInfo QueryField;
        private string TagField;
        [XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Vserver.Clone.CloneDeletionInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Plain System.Nullable resolves here only because no namespace named System is declared
        /// under GaldaLor, GaldaLor.Filer or GaldaLor.Filer.Vserver. If one is ever added, these
        /// references must become global::System.Nullable, as in the Cluster namespaces.
        /// </summary>
        [XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Raising the flag here means that even assigning null counts as "specified". Only
                // clearing MaxRecordsSpecified drops the element.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Null sends no query element at all. Whatever the record holds is written under query as
        /// its own child elements.
        /// </summary>
        [XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Vserver.Clone.CloneDeletionInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Passed through unchanged, and omitted from the XML when null.
        /// </summary>
        [XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class CloneDeletionGetIterResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Filled from attributes-list items named clone-deletion-info. It is null when the wrapper
        /// is absent, and empty when the wrapper has no children.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Clone.CloneDeletionInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// The item name here must match what each reply element is actually called. Items with
        /// another name under the wrapper are skipped rather than read.
        /// </summary>
        [XmlArrayAttribute("attributes-list")]
        [XmlArrayItemAttribute("clone-deletion-info")]
        public global::GaldaLor.Filer.Vserver.Clone.CloneDeletionInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Null unless the reply carries next-tag.
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// No Specified flag. An absent num-records element simply leaves the value null, and
        /// nothing checks it against the array length.
        /// </summary>
        [XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }

    [XmlRootAttribute("clone-deletion-add-extension")]
    public partial class CloneDeletionAddExtension : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Clone.CloneDeletionAddExtensionResult> {
        /// <summary>
        /// Extensions is a single string, not an array, so any list it carries is sent as one text
        /// value with no splitting or joining here. The reply class for this call,
        /// CloneDeletionAddExtensionResult, declares no members of its own.
        /// </summary>
        private string ExtensionsField;
        /// <summary>
        /// Stored and written as given. A null volume name just omits the element, with no check
        /// before the request is built.
        /// </summary>
        private string VolumeField;
        [XmlElementAttribute("extensions")]
        public string Extensions {
            get {
                return this.ExtensionsField;
            }
            set {
                this.ExtensionsField = value;
            }
        }
        
        /// <summary>
        /// The element name is "volume", written directly under the request root beside extensions.
        /// </summary>
        [XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class CloneDeletionAddExtensionResult : global::GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.Cifs {
    using System = global::System;
    [XmlRootAttribute("cifs-server-remove-netbios-aliases")]
    public partial class CifsServerRemoveNetbiosAliases : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Cifs.CifsServerRemoveNetbiosAliasesResult> {
        /// <summary>
        /// Written as a netbios-aliases wrapper holding one netbios-name element per string. A null
        /// array omits the wrapper entirely. An empty array still sends an empty wrapper, which is
        /// not the same request. The reply class, CifsServerRemoveNetbiosAliasesResult, adds no
        /// members.
        /// </summary>
        private string[] NetbiosAliasesField;
        [XmlArrayAttribute("netbios-aliases")]
        [XmlArrayItemAttribute("netbios-name")]
        public string[] NetbiosAliases {
            get {
                return this.NetbiosAliasesField;
            }
            set {
                this.NetbiosAliasesField = value;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class CifsServerRemoveNetbiosAliasesResult : global::GaldaLor.ApiResult {
    }

    [XmlRootAttribute("cifs-privilege")]
    public partial class CifsPrivilege : global::GaldaLor.NaSerializable {
        /// <summary>
        /// A record shape, not a call: it derives from NaSerializable, so it is only ever nested
        /// inside other requests or replies. Its privilege list is serialized as a privileges
        /// wrapper with one cifs-privilege-entries element per string.
        /// </summary>
        private string[] PrivilegesField;
        /// <summary>
        /// Kept as plain text, with no split into user and group forms.
        /// </summary>
        private string UserOrGroupNameField;
        private string VserverField;
        [XmlArrayAttribute("privileges")]
        [XmlArrayItemAttribute("cifs-privilege-entries")]
        public string[] Privileges {
            get {
                return this.PrivilegesField;
            }
            set {
                this.PrivilegesField = value;
            }
        }
        
        [XmlElementAttribute("user-or-group-name")]
        public string UserOrGroupName {
            get {
                return this.UserOrGroupNameField;
            }
            set {
                this.UserOrGroupNameField = value;
            }
        }
        
        [XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }

    [XmlRootAttribute("cifs-local-user-modify")]
    public partial class CifsLocalUserModify : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Cifs.CifsLocalUserModifyResult> {
        /// <summary>
        /// Description, FullName and UserName are strings, omitted when null. IsAccountDisabled is
        /// the only member with a Specified flag, because a bool has no null form of its own.
        /// </summary>
        private string DescriptionField;
        private string FullNameField;
        /// <summary>
        /// Null until assigned. The element is gated by IsAccountDisabledSpecified, not by this
        /// value.
        /// </summary>
        private global::System.Nullable<bool> IsAccountDisabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAccountDisabledSpecified;
        private string UserNameField;
        [XmlElementAttribute("description")]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [XmlElementAttribute("full-name")]
        public string FullName {
            get {
                return this.FullNameField;
            }
            set {
                this.FullNameField = value;
            }
        }
        
        /// <summary>
        /// Example: assigning false raises the flag and writes
        /// &lt;is-account-disabled&gt;false&lt;/is-account-disabled&gt;, which differs from leaving
        /// the property unassigned, where no element is sent and the setting is not part of the
        /// request.
        /// </summary>
        [XmlElementAttribute("is-account-disabled")]
        public System.Nullable<bool> IsAccountDisabled {
            get {
                return this.IsAccountDisabledField;
            }
            set {
                this.IsAccountDisabledField = value;
                // Raised on any assignment, null included. Setting IsAccountDisabledSpecified to
                // false afterwards is the only way to leave the element out again.
                this.IsAccountDisabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Written as user-name. When it is null the element is omitted, like the other string
        /// members.
        /// </summary>
        [XmlElementAttribute("user-name")]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class CifsLocalUserModifyResult : global::GaldaLor.ApiResult {
    }

    [XmlRootAttribute("cifs-local-group-members")]
    public partial class CifsLocalGroupMembers : global::GaldaLor.NaSerializable {
        /// <summary>
        /// A record of three independent strings, with no flags. Each one is written only when it
        /// is non-null.
        /// </summary>
        private string GroupNameField;
        private string MemberField;
        private string VserverField;
        [XmlElementAttribute("group-name")]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
        
        [XmlElementAttribute("member")]
        public string Member {
            get {
                return this.MemberField;
            }
            set {
                this.MemberField = value;
            }
        }
        
        [XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }

    [XmlRootAttribute("cifs-local-group-create")]
    public partial class CifsLocalGroupCreate : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Cifs.CifsLocalGroupCreateResult> {
        /// <summary>
        /// Description and GroupName are omitted when null. ReturnRecord is the only gated member,
        /// because it is a Nullable&lt;bool&gt;.
        /// </summary>
        private string DescriptionField;
        private string GroupNameField;
        private global::System.Nullable<bool> ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        [XmlElementAttribute("description")]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [XmlElementAttribute("group-name")]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
        
        /// <summary>
        /// Assigning true or false raises ReturnRecordSpecified, so the element is sent with "true"
        /// or "false"; left unassigned, no return-record element is written.
        /// </summary>
        [XmlElementAttribute("return-record")]
        public System.Nullable<bool> ReturnRecord {
            get {
                return this.ReturnRecordField;
            }
            set {
                this.ReturnRecordField = value;
                this.ReturnRecordSpecified = true;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class CifsLocalGroupCreateResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Read from a result element of the reply. The property stays null when that element is
        /// absent, so check it before use.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Cifs.CifsLocalGroup ResultField;
        [XmlElementAttribute("result")]
        public global::GaldaLor.Filer.Vserver.Cifs.CifsLocalGroup Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }

    [XmlRootAttribute("cifs-home-directory")]
    public partial class CifsHomeDirectory : global::GaldaLor.NaSerializable {
        /// <summary>
        /// The two Nullable&lt;bool&gt; members each carry their own Specified flag. Assigning one
        /// leaves the other unset and unwritten.
        /// </summary>
        private global::System.Nullable<bool> IsHomeDirsAccessForAdminEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHomeDirsAccessForAdminEnabledSpecified;
        private global::System.Nullable<bool> IsHomeDirsAccessForPublicEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHomeDirsAccessForPublicEnabledSpecified;
        private string VserverField;
        [XmlElementAttribute("is-home-dirs-access-for-admin-enabled")]
        public System.Nullable<bool> IsHomeDirsAccessForAdminEnabled {
            get {
                return this.IsHomeDirsAccessForAdminEnabledField;
            }
            set {
                // The value is stored first and the flag raised second; both happen on every
                // assignment, including null.
                this.IsHomeDirsAccessForAdminEnabledField = value;
                this.IsHomeDirsAccessForAdminEnabledSpecified = true;
            }
        }
        
        [XmlElementAttribute("is-home-dirs-access-for-public-enabled")]
        public System.Nullable<bool> IsHomeDirsAccessForPublicEnabled {
            get {
                return this.IsHomeDirsAccessForPublicEnabledField;
            }
            set {
                // Independent of the admin flag above: only this member's Specified flag is
                // touched.
                this.IsHomeDirsAccessForPublicEnabledField = value;
                this.IsHomeDirsAccessForPublicEnabledSpecified = true;
            }
        }
        
        [XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }

    [XmlRootAttribute("cifs-domain-trusts")]
    public partial class CifsDomainTrusts : global::GaldaLor.NaSerializable {
        /// <summary>
        /// HomeDomain, Node and Vserver are single strings. TrustedDomain is a list.
        /// </summary>
        private string HomeDomainField;
        private string NodeField;
        private string[] TrustedDomainField;
        private string VserverField;
        [XmlElementAttribute("home-domain")]
        public string HomeDomain {
            get {
                return this.HomeDomainField;
            }
            set {
                this.HomeDomainField = value;
            }
        }
        
        [XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// Serialized as a trusted-domain wrapper with one realm-name child per string. A null
        /// array leaves out the wrapper, while an empty array yields an empty one.
        /// </summary>
        [XmlArrayAttribute("trusted-domain")]
        [XmlArrayItemAttribute("realm-name")]
        public string[] TrustedDomain {
            get {
                return this.TrustedDomainField;
            }
            set {
                this.TrustedDomainField = value;
            }
        }
        
        [XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }

    [XmlRootAttribute("cifs-domain-preferred-dc")]
    public partial class CifsDomainPreferredDc : global::GaldaLor.NaSerializable {
        /// <summary>
        /// The domain name and the vserver name are single strings. The preferred controllers are a
        /// list.
        /// </summary>
        private string DomainField;
        private string[] PreferredDcField;
        private string VserverField;
        [XmlElementAttribute("domain")]
        public string Domain {
            get {
                return this.DomainField;
            }
            set {
                this.DomainField = value;
            }
        }
        
        /// <summary>
        /// Each address is one inet-address element holding the raw string. Nothing here parses or
        /// checks the address form.
        /// </summary>
        [XmlArrayAttribute("preferred-dc")]
        [XmlArrayItemAttribute("inet-address")]
        public string[] PreferredDc {
            get {
                return this.PreferredDcField;
            }
            set {
                this.PreferredDcField = value;
            }
        }
        
        [XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }

    [XmlRootAttribute("cifs-domain-discovered-servers-get-iter")]
    public partial class CifsDomainDiscoveredServersGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Cifs.CifsDomainDiscoveredServersGetIterResult> {
        /// <summary>
        /// All three record-typed members, and the reply's items, use CifsDomainDiscoveredServers,
        /// the record declared further down in this namespace. The query and desired-attributes are
        /// therefore sets of string elements.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Cifs.CifsDomainDiscoveredServers DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Same presence switch as the other get-iter requests: false until MaxRecords is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Vserver.Cifs.CifsDomainDiscoveredServers QueryField;
        private string TagField;
        [XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Vserver.Cifs.CifsDomainDiscoveredServers DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Every assignment raises the flag, so assigning null still counts as specified.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Because every member of the record is a string, only non-null members reach the XML.
        /// Example: a query with Status set and the other seven left null writes a query element
        /// holding just one status child.
        /// </summary>
        [XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Vserver.Cifs.CifsDomainDiscoveredServers Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Passed through as text. Omitted when null.
        /// </summary>
        [XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class CifsDomainDiscoveredServersGetIterResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Items arrive under attributes-list as cifs-domain-discovered-servers elements. A missing
        /// wrapper leaves the array null.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Cifs.CifsDomainDiscoveredServers[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        [XmlArrayAttribute("attributes-list")]
        [XmlArrayItemAttribute("cifs-domain-discovered-servers")]
        public global::GaldaLor.Filer.Vserver.Cifs.CifsDomainDiscoveredServers[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Null when the reply has no next-tag.
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Presence is shown only by HasValue, since no flag is declared here.
        /// </summary>
        [XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }

    [XmlRootAttribute("cifs-domain-discovered-servers")]
    public partial class CifsDomainDiscoveredServers : global::GaldaLor.NaSerializable {
        /// <summary>
        /// All eight members are strings with no Specified flags, so for this record "present"
        /// simply means "non-null". Values such as status, server-type and prefer-type stay raw
        /// text, with no mapping to enums.
        /// </summary>
        private string AddressField;
        private string DomainField;
        private string NameField;
        private string NodeField;
        private string PreferTypeField;
        private string ServerTypeField;
        private string StatusField;
        private string VserverField;
        /// <summary>
        /// Held as text, so an address keeps exactly the form the reply used.
        /// </summary>
        [XmlElementAttribute("address")]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        [XmlElementAttribute("domain")]
        public string Domain {
            get {
                return this.DomainField;
            }
            set {
                this.DomainField = value;
            }
        }
        
        [XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// Kept as whatever text arrives, and not checked against any fixed set.
        /// </summary>
        [XmlElementAttribute("prefer-type")]
        public string PreferType {
            get {
                return this.PreferTypeField;
            }
            set {
                this.PreferTypeField = value;
            }
        }
        
        [XmlElementAttribute("server-type")]
        public string ServerType {
            get {
                return this.ServerTypeField;
            }
            set {
                this.ServerTypeField = value;
            }
        }
        
        [XmlElementAttribute("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }

    [XmlRootAttribute("cifs-branchcache-get")]
    public partial class CifsBranchcacheGet : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Cifs.CifsBranchcacheGetResult> {
        /// <summary>
        /// Unlike the get-iter calls, this request has only desired-attributes: no query, record
        /// limit or tag.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Cifs.CifsBranchcache DesiredAttributesField;
        [XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Vserver.Cifs.CifsBranchcache DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class CifsBranchcacheGetResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// The reply carries one attributes element, not a list, so this is a single record. It is
        /// null when the element is absent.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Cifs.CifsBranchcache AttributesField;
        [XmlElementAttribute("attributes")]
        public global::GaldaLor.Filer.Vserver.Cifs.CifsBranchcache Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Vserver {
    [XmlRootAttribute("vserver-login-banner-modify-iter-info")]
    public partial class VserverLoginBannerModifyIterInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// A per-item outcome record: an error code with its flag, an error message, and the banner
        /// key the outcome refers to.
        /// </summary>
        private global::System.Nullable<long> ErrorCodeField;
        /// <summary>
        /// Raised when ErrorCode is assigned, or by the serializer when error-code was present on
        /// read. Use it, or HasValue, to tell "no code" from a code.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private global::GaldaLor.Filer.Cluster.Vserver.VserverLoginBannerInfo VserverLoginBannerKeyField;
        /// <summary>
        /// Inside any GaldaLor.Filer.Cluster namespace, the bare name System resolves first to the
        /// sibling namespace GaldaLor.Filer.Cluster.System, before the file's using directives are
        /// considered. System.Nullable would therefore be looked up in the wrong place, so every
        /// Nullable in these namespaces needs the global:: prefix.
        /// </summary>
        [XmlElementAttribute("error-code")]
        public global::System.Nullable<long> ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
                // Assignment always raises the flag, even when the value assigned is null.
                this.ErrorCodeSpecified = true;
            }
        }
        
        [XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
        
        /// <summary>
        /// Holds a whole VserverLoginBannerInfo record, nested under vserver-login-banner-key.
        /// </summary>
        [XmlElementAttribute("vserver-login-banner-key")]
        public global::GaldaLor.Filer.Cluster.Vserver.VserverLoginBannerInfo VserverLoginBannerKey {
            get {
                return this.VserverLoginBannerKeyField;
            }
            set {
                this.VserverLoginBannerKeyField = value;
            }
        }
    }

    [XmlRootAttribute("vserver-add-protocols")]
    public partial class VserverAddProtocols : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Vserver.VserverAddProtocolsResult> {
        /// <summary>
        /// The protocols go out as a protocols wrapper with one protocol element per string. A null
        /// array sends no wrapper, and an empty array sends an empty one.
        /// </summary>
        private string[] ProtocolsField;
        private string VserverNameField;
        [XmlArrayAttribute("protocols")]
        [XmlArrayItemAttribute("protocol")]
        public string[] Protocols {
            get {
                return this.ProtocolsField;
            }
            set {
                this.ProtocolsField = value;
            }
        }
        
        /// <summary>
        /// Written as vserver-name. Omitted when null, with no check here.
        /// </summary>
        [XmlElementAttribute("vserver-name")]
        public string VserverName {
            get {
                return this.VserverNameField;
            }
            set {
                this.VserverNameField = value;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class VserverAddProtocolsResult : global::GaldaLor.ApiResult {
    }

    [XmlRootAttribute("config-diff-info")]
    public partial class ConfigDiffInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Items are AttributeInfo records, each nested under an attribute-info element inside
        /// attribute-diff-list.
        /// </summary>
        private global::GaldaLor.Filer.Cluster.Vserver.AttributeInfo[] AttributeDiffListField;
        private string DestinationVserverNameField;
        private string DestinationVserverUuidField;
        /// <summary>
        /// Instance and SkipExcludedFields are the only value-typed members. Each is gated by its
        /// own Specified flag; every other member is written whenever it is non-null.
        /// </summary>
        private global::System.Nullable<long> InstanceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InstanceSpecified;
        /// <summary>
        /// Each key-value pair is a single string in one key-value-pair element. Nothing here
        /// splits it into a key and a value.
        /// </summary>
        private string[] KeysField;
        private string ObjectField;
        private global::System.Nullable<bool> SkipExcludedFieldsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SkipExcludedFieldsSpecified;
        private string SourceVserverNameField;
        private string SourceVserverUuidField;
        [XmlArrayAttribute("attribute-diff-list")]
        [XmlArrayItemAttribute("attribute-info")]
        public global::GaldaLor.Filer.Cluster.Vserver.AttributeInfo[] AttributeDiffList {
            get {
                return this.AttributeDiffListField;
            }
            set {
                this.AttributeDiffListField = value;
            }
        }
        
        [XmlElementAttribute("destination-vserver-name")]
        public string DestinationVserverName {
            get {
                return this.DestinationVserverNameField;
            }
            set {
                this.DestinationVserverNameField = value;
            }
        }
        
        [XmlElementAttribute("destination-vserver-uuid")]
        public string DestinationVserverUuid {
            get {
                return this.DestinationVserverUuidField;
            }
            set {
                this.DestinationVserverUuidField = value;
            }
        }
        
        /// <summary>
        /// Assigning raises InstanceSpecified, so the instance element is written, even when the
        /// assigned value is null.
        /// </summary>
        [XmlElementAttribute("instance")]
        public global::System.Nullable<long> Instance {
            get {
                return this.InstanceField;
            }
            set {
                this.InstanceField = value;
                this.InstanceSpecified = true;
            }
        }
        
        [XmlArrayAttribute("keys")]
        [XmlArrayItemAttribute("key-value-pair")]
        public string[] Keys {
            get {
                return this.KeysField;
            }
            set {
                this.KeysField = value;
            }
        }
        
        /// <summary>
        /// The property is named Object. This does not clash with type lookups, because types in
        /// this file are named through global:: qualification.
        /// </summary>
        [XmlElementAttribute("object")]
        public string Object {
            get {
                return this.ObjectField;
            }
            set {
                this.ObjectField = value;
            }
        }
        
        /// <summary>
        /// Example: assigning false still writes
        /// &lt;skip-excluded-fields&gt;false&lt;/skip-excluded-fields&gt;, because the flag, not
        /// the value, decides presence.
        /// </summary>
        [XmlElementAttribute("skip-excluded-fields")]
        public global::System.Nullable<bool> SkipExcludedFields {
            get {
                return this.SkipExcludedFieldsField;
            }
            set {
                this.SkipExcludedFieldsField = value;
                this.SkipExcludedFieldsSpecified = true;
            }
        }
        
        [XmlElementAttribute("source-vserver-name")]
        public string SourceVserverName {
            get {
                return this.SourceVserverNameField;
            }
            set {
                this.SourceVserverNameField = value;
            }
        }
        
        [XmlElementAttribute("source-vserver-uuid")]
        public string SourceVserverUuid {
            get {
                return this.SourceVserverUuidField;
            }
            set {
                this.SourceVserverUuidField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Vscan {
    [XmlRootAttribute("vscan-connection-extended-stats-get-iter")]
    public partial class VscanConnectionExtendedStatsGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Vscan.VscanConnectionExtendedStatsGetIterResult> {
        /// <summary>
        /// Same get-iter shape as the others: one VscanConnectionExtendedStatsInfo type serves as
        /// the desired-attributes template, the query and each reply item.
        /// </summary>
        private global::GaldaLor.Filer.Cluster.Vscan.VscanConnectionExtendedStatsInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Cluster.Vscan.VscanConnectionExtendedStatsInfo QueryField;
        private string TagField;
        [XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Vscan.VscanConnectionExtendedStatsInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [XmlElementAttribute("max-records")]
        public global::System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Every assignment raises the flag, null included. Only writing false to
                // MaxRecordsSpecified removes max-records again.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Cluster.Vscan.VscanConnectionExtendedStatsInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class VscanConnectionExtendedStatsGetIterResult : global::GaldaLor.ApiResult {
        private global::GaldaLor.Filer.Cluster.Vscan.VscanConnectionExtendedStatsInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// Items are read from vscan-connection-extended-stats-info elements. A missing wrapper
        /// leaves null, while an empty wrapper gives a zero-length array.
        /// </summary>
        [XmlArrayAttribute("attributes-list")]
        [XmlArrayItemAttribute("vscan-connection-extended-stats-info")]
        public global::GaldaLor.Filer.Cluster.Vscan.VscanConnectionExtendedStatsInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// No flag here, so an absent num-records element just stays null.
        /// </summary>
        [XmlElementAttribute("num-records")]
        public global::System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Volume {
    [XmlRootAttribute("volume-space-get-iter")]
    public partial class VolumeSpaceGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Volume.VolumeSpaceGetIterResult> {
        /// <summary>
        /// The get-iter shape again, with SpaceInfo as the record type for desired-attributes,
        /// query and reply items.
        /// </summary>
        private global::GaldaLor.Filer.Cluster.Volume.SpaceInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Cluster.Volume.SpaceInfo QueryField;
        private string TagField;
        [XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Volume.SpaceInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [XmlElementAttribute("max-records")]
        public global::System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Raising the flag on assignment is what makes max-records appear in the request.
                // Without an assignment it is never written.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Cluster.Volume.SpaceInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class VolumeSpaceGetIterResult : global::GaldaLor.ApiResult {
        private global::GaldaLor.Filer.Cluster.Volume.SpaceInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// Reply items are named space-info inside attributes-list.
        /// </summary>
        [XmlArrayAttribute("attributes-list")]
        [XmlArrayItemAttribute("space-info")]
        public global::GaldaLor.Filer.Cluster.Volume.SpaceInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Null unless the reply includes next-tag.
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [XmlElementAttribute("num-records")]
        public global::System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }

    [XmlRootAttribute("volume-modify-iter-async-info")]
    public partial class VolumeModifyIterAsyncInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// A per-volume outcome record. Of its members, error-code and jobid are gated by flags,
        /// while error-message, status and volume-key appear whenever they are non-null.
        /// </summary>
        private global::System.Nullable<long> ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        /// <summary>
        /// Jobid is a decimal, not a long. A decimal holds whole numbers up to about 7.9 × 10^28,
        /// far past long's maximum of 9,223,372,036,854,775,807, so larger job ids still parse.
        /// </summary>
        private global::System.Nullable<decimal> JobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobidSpecified;
        private string StatusField;
        private global::GaldaLor.Filer.Cluster.Volume.VolumeAttributes VolumeKeyField;
        [XmlElementAttribute("error-code")]
        public global::System.Nullable<long> ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
                // Always raised on assignment, so a null code assigned on purpose is still marked
                // as specified.
                this.ErrorCodeSpecified = true;
            }
        }
        
        [XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
        
        [XmlElementAttribute("jobid")]
        public global::System.Nullable<decimal> Jobid {
            get {
                return this.JobidField;
            }
            set {
                this.JobidField = value;
                // Like the other setters, it raises JobidSpecified whatever value is assigned.
                this.JobidSpecified = true;
            }
        }
        
        /// <summary>
        /// Kept as raw text. No set of allowed status words is enforced here.
        /// </summary>
        [XmlElementAttribute("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        /// <summary>
        /// Holds a full VolumeAttributes record under volume-key, identifying which volume this
        /// outcome belongs to.
        /// </summary>
        [XmlElementAttribute("volume-key")]
        public global::GaldaLor.Filer.Cluster.Volume.VolumeAttributes VolumeKey {
            get {
                return this.VolumeKeyField;
            }
            set {
                this.VolumeKeyField = value;
            }
        }
    }

    [XmlRootAttribute("volume-export-attributes")]
    public partial class VolumeExportAttributes : global::GaldaLor.NaSerializable {
        /// <summary>
        /// A record with a single string member, written as a policy element when it is non-null.
        /// </summary>
        private string PolicyField;
        [XmlElementAttribute("policy")]
        public string Policy {
            get {
                return this.PolicyField;
            }
            set {
                this.PolicyField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.TapeMcInfo {
    [XmlRootAttribute("tape-mc-info-alias-set")]
    public partial class TapeMcInfoAliasSet : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.TapeMcInfo.TapeMcInfoAliasSetResult> {
        /// <summary>
        /// Three plain strings, each omitted when null. The reply class, TapeMcInfoAliasSetResult,
        /// declares no members of its own.
        /// </summary>
        private string MappingField;
        private string NameField;
        private string NodeNameField;
        /// <summary>
        /// Text is passed through exactly as given, with no format check on the mapping value.
        /// </summary>
        [XmlElementAttribute("mapping")]
        public string Mapping {
            get {
                return this.MappingField;
            }
            set {
                this.MappingField = value;
            }
        }
        
        [XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class TapeMcInfoAliasSetResult : global::GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Cluster.System {
    [XmlRootAttribute("system-services-web-get")]
    public partial class SystemServicesWebGet : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.System.SystemServicesWebGetResult> {
        /// <summary>
        /// Types from this namespace are named with full global:: paths throughout the file. The
        /// reply returns one SystemServicesWebInfo record, not a list.
        /// </summary>
        private global::GaldaLor.Filer.Cluster.System.SystemServicesWebInfo DesiredAttributesField;
        [XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.System.SystemServicesWebInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
    }
    
    [XmlRootAttribute("results")]
    public partial class SystemServicesWebGetResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Null when the reply carries no attributes element.
        /// </summary>
        private global::GaldaLor.Filer.Cluster.System.SystemServicesWebInfo AttributesField;
        [XmlElementAttribute("attributes")]
        public global::GaldaLor.Filer.Cluster.System.SystemServicesWebInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.StorageSwitch {
    [XmlRootAttribute("storage-switch-power-supply-unit-info")]
    public partial class StorageSwitchPowerSupplyUnitInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// A record of three strings. OperationalStatus stays raw text, with no mapping to a fixed
        /// set of states.
        /// </summary>
        private string NameField;
        private string OperationalStatusField;
        private string SerialNumberField;
        [XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [XmlElementAttribute("operational-status")]
        public string OperationalStatus {
            get {
                return this.OperationalStatusField;
            }
            set {
                this.OperationalStatusField = value;
            }
        }
        
        /// <summary>
        /// Kept as a string, so any leading zeros or letters in the serial number survive
        /// unchanged.
        /// </summary>
        [XmlElementAttribute("serial-number")]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }
    }
}
