/*
 * Defines XML-serializable classes for a set of storage-system API calls, grouped by namespace.
 * Request classes derive from NaApi with their paired result class as the type argument; each
 * result class derives from ApiResult and has the root element "results". Record types derive from
 * NaSerializable and appear as nested elements or list items. Every class is a set of private
 * backing fields behind public properties, and System.Xml.Serialization attributes fix the element
 * names. No method here sends or parses anything: the classes only carry values between callers
 * and the serializer, so adding or renaming an element means changing only the attribute strings.
 */
namespace GaldaLor.Filer.Vserver.Gpo {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("gpo-applied-info")]
    public partial class GpoAppliedInfo : NaSerializable {
        /// <summary>
        /// Each public bool named after a property plus "Specified" is a flag that XmlSerializer
        /// recognises by that naming convention. XmlIgnore keeps the flag itself out of the XML.
        /// When serializing, the element is written only while its flag is true; when
        /// deserializing, the serializer sets the flag to true for every element it finds. Example:
        /// a new GpoAppliedInfo writes no gpo-index element. After GpoIndex = 3, GpoIndexSpecified
        /// is true and &lt;gpo-index&gt;3&lt;/gpo-index&gt; is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GpoIndexSpecified;
        /// <summary>
        /// The flags cover only the Nullable&lt;long&gt; and Nullable&lt;bool&gt; properties.
        /// String and array properties have no flag because the serializer already leaves out a
        /// null reference.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RegistryRefreshIntervalSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RegistryRefreshRandomOffsetSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityAuditMaxLogSizeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityKerberosClockSkewSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityKerberosRenewalAgeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityKerberosTicketAgeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityRegistrySigningRequiredSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityRestrictAnonNoAccessSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityRestrictAnonNoenumSamSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityRestrictAnonNoenumSamShareSpecified;
        /// <summary>
        /// Renaming a property without renaming its flag to match breaks the convention. The
        /// serializer would then ignore the flag and treat the element as always present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VersionSpecified;
        
        /// <summary>
        /// The backing fields hold values exactly as they were assigned or deserialized. No
        /// property here validates, trims, range-checks or copies its value.
        /// </summary>
        private string AdvAuditCapStagingField;
        
        /// <summary>
        /// Array fields keep the reference they are given. A caller that changes the array after
        /// assigning it also changes what this object will serialize.
        /// </summary>
        private string[] CapListField;
        
        private string DspathField;
        
        private string[] ExtensionField;
        
        private string FilesyspathField;
        
        /// <summary>
        /// Value-typed fields are Nullable so that "never set" can be told apart from zero or
        /// false. A GpoIndex of 0 is a real value that will be written once its flag is set.
        /// </summary>
        private System.Nullable<long> GpoIndexField;
        
        private string GpoNameField;
        
        private string GpoStatusField;
        
        private string GpoUuidField;
        
        private string LinkField;
        
        private string RegistryHashPublicationModeField;
        
        private string RegistryHashVersionField;
        
        private System.Nullable<long> RegistryRefreshIntervalField;
        
        private System.Nullable<long> RegistryRefreshRandomOffsetField;
        
        private string SecurityAuditLogRetMethodField;
        
        private string SecurityAuditLogonEventsField;
        
        private System.Nullable<long> SecurityAuditMaxLogSizeField;
        
        private string SecurityAuditObjectAccessField;
        
        private string[] SecurityFileSecurityField;
        
        private System.Nullable<long> SecurityKerberosClockSkewField;
        
        private System.Nullable<long> SecurityKerberosRenewalAgeField;
        
        private System.Nullable<long> SecurityKerberosTicketAgeField;
        
        private string[] SecurityPrivilegeRightsChangeNotifyField;
        
        private string[] SecurityPrivilegeRightsSecurityField;
        
        private string[] SecurityPrivilegeRightsTakeOwnershipField;
        
        private System.Nullable<bool> SecurityRegistrySigningRequiredField;
        
        private string SecurityRestrictAnonCombinedRestrictionForAnonymousUserField;
        
        private System.Nullable<bool> SecurityRestrictAnonNoAccessField;
        
        private System.Nullable<bool> SecurityRestrictAnonNoenumSamField;
        
        private System.Nullable<bool> SecurityRestrictAnonNoenumSamShareField;
        
        private string[] SecurityRestrictedGroupsField;
        
        private System.Nullable<long> VersionField;
        
        private string VserverField;
        
        /// <summary>
        /// String element with no Specified flag. When the value is null the serializer omits
        /// adv-audit-cap-staging; an empty string is written as an empty element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("adv-audit-cap-staging")]
        public string AdvAuditCapStaging {
            get {
                return this.AdvAuditCapStagingField;
            }
            set {
                this.AdvAuditCapStagingField = value;
            }
        }
        
        /// <summary>
        /// XmlArray names the wrapper element and XmlArrayItem names each entry. CapList =
        /// {"a","b"} serializes as
        /// &lt;cap-list&gt;&lt;string&gt;a&lt;/string&gt;&lt;string&gt;b&lt;/string&gt;&lt;/cap-list&gt;.
        /// An empty array gives an empty &lt;cap-list/&gt;, and null omits the wrapper entirely.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("cap-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("string")]
        public string[] CapList {
            get {
                return this.CapListField;
            }
            set {
                this.CapListField = value;
            }
        }
        
        /// <summary>
        /// Plain string passthrough. Its element name "dspath" must match the incoming XML exactly,
        /// because the serializer matches element names case-sensitively.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("dspath")]
        public string Dspath {
            get {
                return this.DspathField;
            }
            set {
                this.DspathField = value;
            }
        }
        
        /// <summary>
        /// Uses the same wrapper/item layout as CapList, with items named "string". When
        /// deserializing, entries with any other element name are not read into the array.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("extension")]
        [System.Xml.Serialization.XmlArrayItemAttribute("string")]
        public string[] Extension {
            get {
                return this.ExtensionField;
            }
            set {
                this.ExtensionField = value;
            }
        }
        
        /// <summary>
        /// Plain string passthrough for the filesyspath element; null omits it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("filesyspath")]
        public string Filesyspath {
            get {
                return this.FilesyspathField;
            }
            set {
                this.FilesyspathField = value;
            }
        }
        
        /// <summary>
        /// Nullable&lt;long&gt; element guarded by GpoIndexSpecified. A value outside the long
        /// range in the input makes deserialization throw rather than clamp.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("gpo-index")]
        public System.Nullable<long> GpoIndex {
            get {
                return this.GpoIndexField;
            }
            set {
                this.GpoIndexField = value;
                // The flag is raised on every assignment, including GpoIndex = null. Setting the
                // value back to null therefore does not drop the element; to stop writing it,
                // clear GpoIndexSpecified directly.
                this.GpoIndexSpecified = true;
            }
        }
        
        /// <summary>
        /// String properties such as this one are written whenever they are non-null, whatever the
        /// state of the flags on neighbouring properties.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("gpo-name")]
        public string GpoName {
            get {
                return this.GpoNameField;
            }
            set {
                this.GpoNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("gpo-status")]
        public string GpoStatus {
            get {
                return this.GpoStatusField;
            }
            set {
                this.GpoStatusField = value;
            }
        }
        
        /// <summary>
        /// Held as an opaque string: nothing here parses or checks its format.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("gpo-uuid")]
        public string GpoUuid {
            get {
                return this.GpoUuidField;
            }
            set {
                this.GpoUuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("link")]
        public string Link {
            get {
                return this.LinkField;
            }
            set {
                this.LinkField = value;
            }
        }
        
        /// <summary>
        /// Opaque string: no set of allowed values is enforced in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("registry-hash-publication-mode")]
        public string RegistryHashPublicationMode {
            get {
                return this.RegistryHashPublicationModeField;
            }
            set {
                this.RegistryHashPublicationModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("registry-hash-version")]
        public string RegistryHashVersion {
            get {
                return this.RegistryHashVersionField;
            }
            set {
                this.RegistryHashVersionField = value;
            }
        }
        
        /// <summary>
        /// Same pattern as GpoIndex: the setter stores the value and then raises the flag. No units
        /// or range are checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("registry-refresh-interval")]
        public System.Nullable<long> RegistryRefreshInterval {
            get {
                return this.RegistryRefreshIntervalField;
            }
            set {
                this.RegistryRefreshIntervalField = value;
                this.RegistryRefreshIntervalSpecified = true;
            }
        }
        
        /// <summary>
        /// Independent of RegistryRefreshInterval. Either can be set and written without the other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("registry-refresh-random-offset")]
        public System.Nullable<long> RegistryRefreshRandomOffset {
            get {
                return this.RegistryRefreshRandomOffsetField;
            }
            set {
                // Order within the setter does not matter to the serializer. Both the field and
                // the flag are written before any later serialization reads them.
                this.RegistryRefreshRandomOffsetField = value;
                this.RegistryRefreshRandomOffsetSpecified = true;
            }
        }
        
        /// <summary>
        /// Opaque string, so no enumeration of values is enforced.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("security-audit-log-ret-method")]
        public string SecurityAuditLogRetMethod {
            get {
                return this.SecurityAuditLogRetMethodField;
            }
            set {
                this.SecurityAuditLogRetMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("security-audit-logon-events")]
        public string SecurityAuditLogonEvents {
            get {
                return this.SecurityAuditLogonEventsField;
            }
            set {
                this.SecurityAuditLogonEventsField = value;
            }
        }
        
        /// <summary>
        /// A long-typed size with its own flag. Reading an element whose text is not an integer
        /// causes deserialization to throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("security-audit-max-log-size")]
        public System.Nullable<long> SecurityAuditMaxLogSize {
            get {
                return this.SecurityAuditMaxLogSizeField;
            }
            set {
                this.SecurityAuditMaxLogSizeField = value;
                this.SecurityAuditMaxLogSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// Plain string; null omits the element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("security-audit-object-access")]
        public string SecurityAuditObjectAccess {
            get {
                return this.SecurityAuditObjectAccessField;
            }
            set {
                this.SecurityAuditObjectAccessField = value;
            }
        }
        
        /// <summary>
        /// Unlike CapList and Extension, the entries of this array are named
        /// gpo-file-security-path. The item name has to match the incoming XML or the entries are
        /// skipped during reading.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("security-file-security")]
        [System.Xml.Serialization.XmlArrayItemAttribute("gpo-file-security-path")]
        public string[] SecurityFileSecurity {
            get {
                return this.SecurityFileSecurityField;
            }
            set {
                this.SecurityFileSecurityField = value;
            }
        }
        
        /// <summary>
        /// Same setter pattern as the other Nullable&lt;long&gt; members; the stored value is
        /// whatever the caller or the input supplied.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("security-kerberos-clock-skew")]
        public System.Nullable<long> SecurityKerberosClockSkew {
            get {
                return this.SecurityKerberosClockSkewField;
            }
            set {
                this.SecurityKerberosClockSkewField = value;
                this.SecurityKerberosClockSkewSpecified = true;
            }
        }
        
        /// <summary>
        /// Independent of SecurityKerberosTicketAge and SecurityKerberosClockSkew. Nothing here
        /// keeps the Kerberos values consistent with each other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("security-kerberos-renewal-age")]
        public System.Nullable<long> SecurityKerberosRenewalAge {
            get {
                return this.SecurityKerberosRenewalAgeField;
            }
            set {
                this.SecurityKerberosRenewalAgeField = value;
                this.SecurityKerberosRenewalAgeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("security-kerberos-ticket-age")]
        public System.Nullable<long> SecurityKerberosTicketAge {
            get {
                return this.SecurityKerberosTicketAgeField;
            }
            set {
                this.SecurityKerberosTicketAgeField = value;
                this.SecurityKerberosTicketAgeSpecified = true;
            }
        }
        
        /// <summary>
        /// This array and the two that follow, like SecurityRestrictedGroups, all name their
        /// entries gpo-user-group. Only the wrapper element distinguishes them.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("security-privilege-rights-change-notify")]
        [System.Xml.Serialization.XmlArrayItemAttribute("gpo-user-group")]
        public string[] SecurityPrivilegeRightsChangeNotify {
            get {
                return this.SecurityPrivilegeRightsChangeNotifyField;
            }
            set {
                this.SecurityPrivilegeRightsChangeNotifyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("security-privilege-rights-security")]
        [System.Xml.Serialization.XmlArrayItemAttribute("gpo-user-group")]
        public string[] SecurityPrivilegeRightsSecurity {
            get {
                return this.SecurityPrivilegeRightsSecurityField;
            }
            set {
                this.SecurityPrivilegeRightsSecurityField = value;
            }
        }
        
        /// <summary>
        /// Array passthrough; the assigned reference is stored as is.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("security-privilege-rights-take-ownership")]
        [System.Xml.Serialization.XmlArrayItemAttribute("gpo-user-group")]
        public string[] SecurityPrivilegeRightsTakeOwnership {
            get {
                return this.SecurityPrivilegeRightsTakeOwnershipField;
            }
            set {
                this.SecurityPrivilegeRightsTakeOwnershipField = value;
            }
        }
        
        /// <summary>
        /// Nullable&lt;bool&gt; is written as "true" or "false". When reading, the serializer also
        /// accepts "1" and "0".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("security-registry-signing-required")]
        public System.Nullable<bool> SecurityRegistrySigningRequired {
            get {
                return this.SecurityRegistrySigningRequiredField;
            }
            set {
                this.SecurityRegistrySigningRequiredField = value;
                // As with the other flags, assigning null still sets the flag to true.
                this.SecurityRegistrySigningRequiredSpecified = true;
            }
        }
        
        /// <summary>
        /// A string rather than a bool, so it has no Specified flag and is omitted only when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("security-restrict-anon-combined-restriction-for-anonymous-user")]
        public string SecurityRestrictAnonCombinedRestrictionForAnonymousUser {
            get {
                return this.SecurityRestrictAnonCombinedRestrictionForAnonymousUserField;
            }
            set {
                this.SecurityRestrictAnonCombinedRestrictionForAnonymousUserField = value;
            }
        }
        
        /// <summary>
        /// One of three related Nullable&lt;bool&gt; settings, each with its own flag. Setting one
        /// does not set or clear the others.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("security-restrict-anon-no-access")]
        public System.Nullable<bool> SecurityRestrictAnonNoAccess {
            get {
                return this.SecurityRestrictAnonNoAccessField;
            }
            set {
                this.SecurityRestrictAnonNoAccessField = value;
                this.SecurityRestrictAnonNoAccessSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("security-restrict-anon-noenum-sam")]
        public System.Nullable<bool> SecurityRestrictAnonNoenumSam {
            get {
                return this.SecurityRestrictAnonNoenumSamField;
            }
            set {
                this.SecurityRestrictAnonNoenumSamField = value;
                this.SecurityRestrictAnonNoenumSamSpecified = true;
            }
        }
        
        /// <summary>
        /// Separate from SecurityRestrictAnonNoenumSam despite the shared prefix. Its element name
        /// has the extra -share suffix.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("security-restrict-anon-noenum-sam-share")]
        public System.Nullable<bool> SecurityRestrictAnonNoenumSamShare {
            get {
                return this.SecurityRestrictAnonNoenumSamShareField;
            }
            set {
                this.SecurityRestrictAnonNoenumSamShareField = value;
                this.SecurityRestrictAnonNoenumSamShareSpecified = true;
            }
        }
        
        /// <summary>
        /// Entries are named gpo-user-group, like the privilege-rights arrays above.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("security-restricted-groups")]
        [System.Xml.Serialization.XmlArrayItemAttribute("gpo-user-group")]
        public string[] SecurityRestrictedGroups {
            get {
                return this.SecurityRestrictedGroupsField;
            }
            set {
                this.SecurityRestrictedGroupsField = value;
            }
        }
        
        /// <summary>
        /// Version uses the same value-plus-flag pattern. An unset Version writes no version
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("version")]
        public System.Nullable<long> Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
                this.VersionSpecified = true;
            }
        }
        
        /// <summary>
        /// Plain string; null omits the vserver element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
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

namespace GaldaLor.Filer.Vserver.Fpolicy {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("fpolicy-policy-event-modify")]
    public partial class FpolicyPolicyEventModify : NaApi<FpolicyPolicyEventModifyResult> {
        /// <summary>
        /// Request body for the fpolicy-policy-event-modify call, typed to its result class through
        /// NaApi. Only VolumeOperation has a flag, since it is the one value-typed member.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeOperationSpecified;
        
        /// <summary>
        /// Serialized as event-name. When the value is null, the element is left out of the
        /// request.
        /// </summary>
        private string EventNameField;
        
        private string[] FileOperationsField;
        
        private string[] FilterStringField;
        
        private string ProtocolField;
        
        private System.Nullable<bool> VolumeOperationField;
        
        [System.Xml.Serialization.XmlElementAttribute("event-name")]
        public string EventName {
            get {
                return this.EventNameField;
            }
            set {
                this.EventNameField = value;
            }
        }
        
        /// <summary>
        /// Each operation string becomes an fpolicy-operation entry inside file-operations. An
        /// empty array still writes the wrapper element, while null omits it.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("file-operations")]
        [System.Xml.Serialization.XmlArrayItemAttribute("fpolicy-operation")]
        public string[] FileOperations {
            get {
                return this.FileOperationsField;
            }
            set {
                this.FileOperationsField = value;
            }
        }
        
        /// <summary>
        /// Entries are named fpolicy-filter. The layout is the same as FileOperations, with a
        /// different item name.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("filter-string")]
        [System.Xml.Serialization.XmlArrayItemAttribute("fpolicy-filter")]
        public string[] FilterString {
            get {
                return this.FilterStringField;
            }
            set {
                this.FilterStringField = value;
            }
        }
        
        /// <summary>
        /// Opaque string; no protocol names are checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("protocol")]
        public string Protocol {
            get {
                return this.ProtocolField;
            }
            set {
                this.ProtocolField = value;
            }
        }
        
        /// <summary>
        /// The setter raises VolumeOperationSpecified, so volume-operation is sent only after an
        /// assignment.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("volume-operation")]
        public System.Nullable<bool> VolumeOperation {
            get {
                return this.VolumeOperationField;
            }
            set {
                this.VolumeOperationField = value;
                this.VolumeOperationSpecified = true;
            }
        }
    }

    /// <summary>
    /// Declares no members of its own, so it exposes only what ApiResult provides. Several result
    /// classes here share the root name "results"; the type passed to the serializer decides which
    /// class is built.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class FpolicyPolicyEventModifyResult : ApiResult {
    }


}

namespace GaldaLor.Filer.Vserver.File {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("file-write-file")]
    public partial class FileWriteFile : NaApi<FileWriteFileResult> {
        /// <summary>
        /// The only flag in FileWriteFile, and it belongs to Overwrite.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverwriteSpecified;
        
        /// <summary>
        /// The data is held as a string and written as element text. The serializer escapes
        /// characters such as &lt; and &amp;; nothing here encodes or decodes the content.
        /// </summary>
        private string DataField;
        
        /// <summary>
        /// Offset is a Nullable&lt;decimal&gt;, not a long.
        /// </summary>
        private System.Nullable<decimal> OffsetField;
        
        private System.Nullable<bool> OverwriteField;
        
        private string PathField;
        
        private string StreamNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("data")]
        public string Data {
            get {
                return this.DataField;
            }
            set {
                this.DataField = value;
            }
        }
        
        /// <summary>
        /// Unlike Overwrite, Offset has no Specified companion, and its setter stores only the
        /// value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("offset")]
        public System.Nullable<decimal> Offset {
            get {
                return this.OffsetField;
            }
            set {
                this.OffsetField = value;
            }
        }
        
        /// <summary>
        /// Assigning Overwrite, even to null, raises OverwriteSpecified so the overwrite element is
        /// considered for output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("overwrite")]
        public System.Nullable<bool> Overwrite {
            get {
                return this.OverwriteField;
            }
            set {
                this.OverwriteField = value;
                this.OverwriteSpecified = true;
            }
        }
        
        /// <summary>
        /// Plain string path; nothing here checks or normalises it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <summary>
        /// Plain string; null omits stream-name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("stream-name")]
        public string StreamName {
            get {
                return this.StreamNameField;
            }
            set {
                this.StreamNameField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FileWriteFileResult : ApiResult {
        /// <summary>
        /// The result's length is a Nullable&lt;int&gt;; it stays null when the response carries no
        /// length element.
        /// </summary>
        private System.Nullable<int> LengthField;
        
        /// <summary>
        /// Reading a length above int.MaxValue (2147483647) makes deserialization throw instead of
        /// truncating.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("length")]
        public System.Nullable<int> Length {
            get {
                return this.LengthField;
            }
            set {
                this.LengthField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("file-usage-get")]
    public partial class FileUsageGet : NaApi<FileUsageGetResult> {
        /// <summary>
        /// Both Length and StartOffset are optional and have their own flags. If only Path is set,
        /// neither element is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LengthSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StartOffsetSpecified;
        
        /// <summary>
        /// Decimal storage, like FileWriteFile.Offset.
        /// </summary>
        private System.Nullable<decimal> LengthField;
        
        private string PathField;
        
        private System.Nullable<decimal> StartOffsetField;
        
        /// <summary>
        /// Example: with Path set, StartOffset = 0 and Length = 4096, both flags become true and
        /// both elements are written. A zero StartOffset is still sent, because the flag, not the
        /// value, decides whether the element is written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("length")]
        public System.Nullable<decimal> Length {
            get {
                return this.LengthField;
            }
            set {
                this.LengthField = value;
                this.LengthSpecified = true;
            }
        }
        
        /// <summary>
        /// Plain string path; null omits it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <summary>
        /// Same setter pattern as Length.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("start-offset")]
        public System.Nullable<decimal> StartOffset {
            get {
                return this.StartOffsetField;
            }
            set {
                this.StartOffsetField = value;
                this.StartOffsetSpecified = true;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FileUsageGetResult : ApiResult {
        /// <summary>
        /// Result fields have no flags. An element missing from the response simply leaves the
        /// Nullable at null.
        /// </summary>
        private System.Nullable<decimal> TotalBytesField;
        
        private System.Nullable<decimal> UniqueBytesField;
        
        [System.Xml.Serialization.XmlElementAttribute("total-bytes")]
        public System.Nullable<decimal> TotalBytes {
            get {
                return this.TotalBytesField;
            }
            set {
                this.TotalBytesField = value;
            }
        }
        
        /// <summary>
        /// Read independently of TotalBytes. Nothing here compares the two values or requires one
        /// to be no greater than the other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("unique-bytes")]
        public System.Nullable<decimal> UniqueBytes {
            get {
                return this.UniqueBytesField;
            }
            set {
                this.UniqueBytesField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.FileserviceAudit {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// A request with no parameters of its own. It serializes as an empty
    /// fileservice-audit-rotate-log root, plus any public members the base type contributes.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("fileservice-audit-rotate-log")]
    public class FileserviceAuditRotateLog : NaApi<FileserviceAuditRotateLogResult> {
        
    }

    /// <summary>
    /// Empty result class, read from a "results" root like the other result classes.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class FileserviceAuditRotateLogResult : ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("file-directory-security-ntfs-sacl")]
    public partial class FileDirectorySecurityNtfsSacl : NaSerializable {
        /// <summary>
        /// Only RightsRaw is value-typed in this record, so this is its only flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RightsRawSpecified;
        
        /// <summary>
        /// Plain string; null omits account.
        /// </summary>
        private string AccountField;
        
        /// <summary>
        /// Entries are named advanced-access-rights inside the advanced-rights wrapper.
        /// </summary>
        private string[] AdvancedRightsField;
        
        /// <summary>
        /// Entries are named inheritance-level inside the apply-to wrapper.
        /// </summary>
        private string[] ApplyToField;
        
        private string AuditAccessTypeField;
        
        /// <summary>
        /// Opaque string; no parsing of its content happens here.
        /// </summary>
        private string NtfsSdField;
        
        private string ReadableAccessRightsField;
        
        /// <summary>
        /// Rights and RightsRaw are stored separately. Setting one does not update the other, so
        /// they can disagree.
        /// </summary>
        private string RightsField;
        
        private System.Nullable<long> RightsRawField;
        
        private string VserverField;
        
        [System.Xml.Serialization.XmlElementAttribute("account")]
        public string Account {
            get {
                return this.AccountField;
            }
            set {
                this.AccountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("advanced-rights")]
        [System.Xml.Serialization.XmlArrayItemAttribute("advanced-access-rights")]
        public string[] AdvancedRights {
            get {
                return this.AdvancedRightsField;
            }
            set {
                this.AdvancedRightsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("apply-to")]
        [System.Xml.Serialization.XmlArrayItemAttribute("inheritance-level")]
        public string[] ApplyTo {
            get {
                return this.ApplyToField;
            }
            set {
                this.ApplyToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("audit-access-type")]
        public string AuditAccessType {
            get {
                return this.AuditAccessTypeField;
            }
            set {
                this.AuditAccessTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ntfs-sd")]
        public string NtfsSd {
            get {
                return this.NtfsSdField;
            }
            set {
                this.NtfsSdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("readable-access-rights")]
        public string ReadableAccessRights {
            get {
                return this.ReadableAccessRightsField;
            }
            set {
                this.ReadableAccessRightsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rights")]
        public string Rights {
            get {
                return this.RightsField;
            }
            set {
                this.RightsField = value;
            }
        }
        
        /// <summary>
        /// Long-valued counterpart guarded by RightsRawSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("rights-raw")]
        public System.Nullable<long> RightsRaw {
            get {
                return this.RightsRawField;
            }
            set {
                this.RightsRawField = value;
                this.RightsRawSpecified = true;
            }
        }
        
        /// <summary>
        /// Plain string; null omits vserver.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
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

namespace GaldaLor.Filer.Vserver.Exports {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("export-policy-destroy")]
    public partial class ExportPolicyDestroy : NaApi<ExportPolicyDestroyResult> {
        
        /// <summary>
        /// The request's only parameter. When PolicyName is null, the request root is written with
        /// no policy-name child.
        /// </summary>
        private string PolicyNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
    }

    /// <summary>
    /// Empty result class read from a "results" root.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class ExportPolicyDestroyResult : ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.Clone {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("clone-deletion-minimum-size")]
    public partial class CloneDeletionMinimumSize : NaApi<CloneDeletionMinimumSizeResult> {
        
        /// <summary>
        /// The minimum size is kept as a string. It is written as element text with no numeric
        /// parsing or unit conversion.
        /// </summary>
        private string MinimumSizeField;
        
        private string VolumeField;
        
        [System.Xml.Serialization.XmlElementAttribute("minimum-size")]
        public string MinimumSize {
            get {
                return this.MinimumSizeField;
            }
            set {
                this.MinimumSizeField = value;
            }
        }
        
        /// <summary>
        /// Plain string volume name; null omits it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }

    /// <summary>
    /// Empty result class read from a "results" root.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class CloneDeletionMinimumSizeResult : ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.Cifs {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("cifs-user-home-directory-path")]
    public partial class CifsUserHomeDirectoryPath : NaSerializable {
        
        /// <summary>
        /// A record with three string members and no flags; each element is written only when its
        /// value is non-null.
        /// </summary>
        private string PathField;
        
        private string UsernameField;
        
        private string VserverField;
        
        /// <summary>
        /// Opaque path string; nothing here checks it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("username")]
        public string Username {
            get {
                return this.UsernameField;
            }
            set {
                this.UsernameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("cifs-share-get-iter")]
    public partial class CifsShareGetIter : NaApi<CifsShareGetIterResult> {
        /// <summary>
        /// Only MaxRecords is value-typed in this request, so it has the only flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Both DesiredAttributes and Query are CifsShare instances, written as nested
        /// desired-attributes and query elements. A null instance is omitted.
        /// </summary>
        private CifsShare DesiredAttributesField;
        
        private System.Nullable<long> MaxRecordsField;
        
        private CifsShare QueryField;
        
        private string TagField;
        
        /// <summary>
        /// The nested object is serialized by the rules of its own class, so which of its members
        /// appear depends on what was set on it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public CifsShare DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Example: MaxRecords = 100 sets the flag and writes
        /// &lt;max-records&gt;100&lt;/max-records&gt;. Without an assignment, no max-records
        /// element is sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Query is stored by reference. Changing the CifsShare after assigning it changes what
        /// this request will serialize.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public CifsShare Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Plain string written as tag when non-null. This class does not fill it in from any
        /// earlier response.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsShareGetIterResult : ApiResult {
        
        /// <summary>
        /// Entries of the list are CifsShare objects, the same type used for Query and
        /// DesiredAttributes.
        /// </summary>
        private CifsShare[] AttributesListField;
        
        private string NextTagField;
        
        private System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Each entry is read from a cifs-share element. If the response has no attributes-list
        /// element, the property stays null rather than becoming an empty array, so callers
        /// iterating it must check for null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cifs-share")]
        public CifsShare[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Read from next-tag as a string. It stays null when the response carries no such element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Taken from the response as is. Nothing here checks that it matches
        /// AttributesList.Length.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("cifs-security-get-iter")]
    public partial class CifsSecurityGetIter : NaApi<CifsSecurityGetIterResult> {
        /// <summary>
        /// Mirrors CifsShareGetIter, with CifsSecurity in place of CifsShare.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// CifsSecurity, defined below, serves as the query template, the desired-attributes
        /// template and the result item type. Example: new CifsSecurity { Vserver = "vs1",
        /// IsSigningRequired = true } writes only vserver and is-signing-required, because every
        /// other member is null or flagged off.
        /// </summary>
        private CifsSecurity DesiredAttributesField;
        
        private System.Nullable<long> MaxRecordsField;
        
        private CifsSecurity QueryField;
        
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public CifsSecurity DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Same flag behaviour as CifsShareGetIter.MaxRecords.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public CifsSecurity Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Plain string written when non-null; nothing here sets it automatically.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsSecurityGetIterResult : ApiResult {
        
        /// <summary>
        /// Entries are read from cifs-security elements; the property stays null when
        /// attributes-list is absent.
        /// </summary>
        private CifsSecurity[] AttributesListField;
        
        private string NextTagField;
        
        private System.Nullable<long> NumRecordsField;
        
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cifs-security")]
        public CifsSecurity[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Stays null when the response has no next-tag element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Read directly from num-records, with no check against the list length.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("cifs-security")]
    public partial class CifsSecurity : NaSerializable {
        /// <summary>
        /// One flag for each value-typed member. LmCompatibilityLevel and Vserver are strings and
        /// need none.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAesEncryptionEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPasswordComplexityRequiredSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSigningRequiredSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSmbEncryptionRequiredSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KerberosClockSkewSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KerberosKdcTimeoutSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KerberosRenewAgeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KerberosTicketAgeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseStartTlsForAdLdapSpecified;
        
        /// <summary>
        /// Nullable&lt;bool&gt; fields keep "unset" distinct from false, which is what lets this
        /// class act as a partial template in Query.
        /// </summary>
        private System.Nullable<bool> IsAesEncryptionEnabledField;
        
        private System.Nullable<bool> IsPasswordComplexityRequiredField;
        
        private System.Nullable<bool> IsSigningRequiredField;
        
        private System.Nullable<bool> IsSmbEncryptionRequiredField;
        
        private System.Nullable<long> KerberosClockSkewField;
        
        /// <summary>
        /// KerberosKdcTimeout is a Nullable&lt;int&gt;, while the other Kerberos values are
        /// Nullable&lt;long&gt;. An input value beyond the int range makes deserialization throw.
        /// </summary>
        private System.Nullable<int> KerberosKdcTimeoutField;
        
        private System.Nullable<long> KerberosRenewAgeField;
        
        private System.Nullable<long> KerberosTicketAgeField;
        
        /// <summary>
        /// Opaque string; no allowed values are checked here.
        /// </summary>
        private string LmCompatibilityLevelField;
        
        private System.Nullable<bool> UseStartTlsForAdLdapField;
        
        private string VserverField;
        
        [System.Xml.Serialization.XmlElementAttribute("is-aes-encryption-enabled")]
        public System.Nullable<bool> IsAesEncryptionEnabled {
            get {
                return this.IsAesEncryptionEnabledField;
            }
            set {
                // Value first, then flag. Even a null assignment leaves
                // IsAesEncryptionEnabledSpecified true.
                this.IsAesEncryptionEnabledField = value;
                this.IsAesEncryptionEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-password-complexity-required")]
        public System.Nullable<bool> IsPasswordComplexityRequired {
            get {
                return this.IsPasswordComplexityRequiredField;
            }
            set {
                this.IsPasswordComplexityRequiredField = value;
                this.IsPasswordComplexityRequiredSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-signing-required")]
        public System.Nullable<bool> IsSigningRequired {
            get {
                return this.IsSigningRequiredField;
            }
            set {
                this.IsSigningRequiredField = value;
                this.IsSigningRequiredSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-smb-encryption-required")]
        public System.Nullable<bool> IsSmbEncryptionRequired {
            get {
                return this.IsSmbEncryptionRequiredField;
            }
            set {
                this.IsSmbEncryptionRequiredField = value;
                this.IsSmbEncryptionRequiredSpecified = true;
            }
        }
        
        /// <summary>
        /// Same value-plus-flag pattern as the Kerberos members of GpoAppliedInfo, but under
        /// different element names.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("kerberos-clock-skew")]
        public System.Nullable<long> KerberosClockSkew {
            get {
                return this.KerberosClockSkewField;
            }
            set {
                this.KerberosClockSkewField = value;
                this.KerberosClockSkewSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("kerberos-kdc-timeout")]
        public System.Nullable<int> KerberosKdcTimeout {
            get {
                return this.KerberosKdcTimeoutField;
            }
            set {
                this.KerberosKdcTimeoutField = value;
                this.KerberosKdcTimeoutSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("kerberos-renew-age")]
        public System.Nullable<long> KerberosRenewAge {
            get {
                return this.KerberosRenewAgeField;
            }
            set {
                this.KerberosRenewAgeField = value;
                this.KerberosRenewAgeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("kerberos-ticket-age")]
        public System.Nullable<long> KerberosTicketAge {
            get {
                return this.KerberosTicketAgeField;
            }
            set {
                this.KerberosTicketAgeField = value;
                this.KerberosTicketAgeSpecified = true;
            }
        }
        
        /// <summary>
        /// Plain string; null omits lm-compatibility-level.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("lm-compatibility-level")]
        public string LmCompatibilityLevel {
            get {
                return this.LmCompatibilityLevelField;
            }
            set {
                this.LmCompatibilityLevelField = value;
            }
        }
        
        /// <summary>
        /// Nullable&lt;bool&gt; guarded by UseStartTlsForAdLdapSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("use-start-tls-for-ad-ldap")]
        public System.Nullable<bool> UseStartTlsForAdLdap {
            get {
                return this.UseStartTlsForAdLdapField;
            }
            set {
                this.UseStartTlsForAdLdapField = value;
                this.UseStartTlsForAdLdapSpecified = true;
            }
        }
        
        /// <summary>
        /// Plain string; null omits vserver.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("cifs-local-group-members-remove-members")]
    public partial class CifsLocalGroupMembersRemoveMembers : NaApi<CifsLocalGroupMembersRemoveMembersResult> {
        
        /// <summary>
        /// Plain string group name; null omits group-name.
        /// </summary>
        private string GroupNameField;
        
        private string[] MemberNamesField;
        
        [System.Xml.Serialization.XmlElementAttribute("group-name")]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
        
        /// <summary>
        /// Each member string becomes a cifs-name entry inside member-names. An empty array writes
        /// an empty wrapper, while null omits it.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("member-names")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cifs-name")]
        public string[] MemberNames {
            get {
                return this.MemberNamesField;
            }
            set {
                this.MemberNamesField = value;
            }
        }
    }

    /// <summary>
    /// Empty result class read from a "results" root.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class CifsLocalGroupMembersRemoveMembersResult : ApiResult {
    }

    [System.Xml.Serialization.XmlRootAttribute("cifs-home-directory-search-path")]
    public partial class CifsHomeDirectorySearchPath : NaSerializable {
        /// <summary>
        /// Position is the only value-typed member of this record, so it has the only flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PositionSpecified;
        
        private string PathField;
        
        /// <summary>
        /// Nullable&lt;int&gt;, so a position above int.MaxValue in the input makes deserialization
        /// throw.
        /// </summary>
        private System.Nullable<int> PositionField;
        
        private string VserverField;
        
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <summary>
        /// Example: Position = 0 sets PositionSpecified and writes
        /// &lt;position&gt;0&lt;/position&gt;. An unassigned Position writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public System.Nullable<int> Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
                this.PositionSpecified = true;
            }
        }
        
        /// <summary>
        /// Plain string; null omits vserver.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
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


namespace GaldaLor.Filer.Vserver.ActiveDirectory {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("active-directory-account-delete")]
    public partial class ActiveDirectoryAccountDelete : NaApi<ActiveDirectoryAccountDeleteResult> {
        
        /// <summary>
        /// Stored as a plain string and written as the element text of admin-password like any
        /// other string. Nothing here masks or clears it after use.
        /// </summary>
        private string AdminPasswordField;
        
        private string AdminUsernameField;
        
        [System.Xml.Serialization.XmlElementAttribute("admin-password")]
        public string AdminPassword {
            get {
                return this.AdminPasswordField;
            }
            set {
                this.AdminPasswordField = value;
            }
        }
        
        /// <summary>
        /// Plain string; null omits admin-username.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("admin-username")]
        public string AdminUsername {
            get {
                return this.AdminUsernameField;
            }
            set {
                this.AdminUsernameField = value;
            }
        }
    }

    /// <summary>
    /// Empty result class read from a "results" root.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class ActiveDirectoryAccountDeleteResult : ApiResult {
    }

    [System.Xml.Serialization.XmlRootAttribute("active-directory-account-config")]
    public partial class ActiveDirectoryAccountConfig : NaSerializable {
        
        /// <summary>
        /// A record of five string members and no flags; each element appears only when non-null.
        /// </summary>
        private string AccountNameField;
        
        private string DomainField;
        
        private string DomainWorkgroupField;
        
        private string OrganizationalUnitField;
        
        private string VserverField;
        
        [System.Xml.Serialization.XmlElementAttribute("account-name")]
        public string AccountName {
            get {
                return this.AccountNameField;
            }
            set {
                this.AccountNameField = value;
            }
        }
        
        /// <summary>
        /// Stored and written as given, with no format checks.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("domain")]
        public string Domain {
            get {
                return this.DomainField;
            }
            set {
                this.DomainField = value;
            }
        }
        
        /// <summary>
        /// Separate from Domain. The two strings are not kept in step by this class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("domain-workgroup")]
        public string DomainWorkgroup {
            get {
                return this.DomainWorkgroupField;
            }
            set {
                this.DomainWorkgroupField = value;
            }
        }
        
        /// <summary>
        /// Plain string passthrough for organizational-unit.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("organizational-unit")]
        public string OrganizationalUnit {
            get {
                return this.OrganizationalUnitField;
            }
            set {
                this.OrganizationalUnitField = value;
            }
        }
        
        /// <summary>
        /// Plain string; null omits vserver.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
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
