/*
 * Holds one gpo-applied-info record for XmlSerializer, a flat set of settings made of strings,
 * string arrays, nullable longs and nullable booleans. Each nullable value type has an XmlIgnore
 * Specified flag that its setter raises, so a newly built object writes none of those elements.
 * Strings and arrays are left out while null. Every property is a direct pass-through with no
 * parsing, ranges or cross-field rules, so values read from XML reach callers unchanged.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Gpo {

    [XmlRoot("gpo-applied-info")]
    public partial class GpoAppliedInfo : NaSerializable {
        private string AdvAuditCapStagingField;
        /// <summary>
        /// Seven string arrays live here. CapList and Extension use the item name string, and
        /// SecurityFileSecurity uses gpo-file-security-path. The other four share gpo-user-group
        /// and differ only by wrapper name.
        /// </summary>
        private string[] CapListField;
        private string DspathField;
        private string[] ExtensionField;
        private string FilesyspathField;
        private long? GpoIndexField;
        /// <summary>
        /// XmlSerializer writes gpo-index only while GpoIndexSpecified is true. The same holds for
        /// all twelve value and flag pairs in this class: gpo index, registry refresh interval and
        /// random offset, audit max log size, the three kerberos values, registry signing required,
        /// the three restrict-anon booleans, and version.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GpoIndexSpecified;
        private string GpoNameField;
        private string GpoStatusField;
        private string GpoUuidField;
        private string LinkField;
        private string RegistryHashPublicationModeField;
        private string RegistryHashVersionField;
        private long? RegistryRefreshIntervalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RegistryRefreshIntervalSpecified;
        private long? RegistryRefreshRandomOffsetField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RegistryRefreshRandomOffsetSpecified;
        private string SecurityAuditLogRetMethodField;
        private string SecurityAuditLogonEventsField;
        /// <summary>
        /// Any long is accepted and stored as read; no unit or range is applied here.
        /// </summary>
        private long? SecurityAuditMaxLogSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityAuditMaxLogSizeSpecified;
        private string SecurityAuditObjectAccessField;
        /// <summary>
        /// An element that is present but has no children reads as an empty array, not null, so the
        /// two cases remain distinguishable.
        /// </summary>
        private string[] SecurityFileSecurityField;
        private long? SecurityKerberosClockSkewField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityKerberosClockSkewSpecified;
        private long? SecurityKerberosRenewalAgeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityKerberosRenewalAgeSpecified;
        private long? SecurityKerberosTicketAgeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityKerberosTicketAgeSpecified;
        private string[] SecurityPrivilegeRightsChangeNotifyField;
        private string[] SecurityPrivilegeRightsSecurityField;
        private string[] SecurityPrivilegeRightsTakeOwnershipField;
        /// <summary>
        /// Nullable booleans map to xs:boolean, written as true or false. On read, true, false, 1
        /// and 0 are accepted, and any other text makes deserialization fail.
        /// </summary>
        private bool? SecurityRegistrySigningRequiredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityRegistrySigningRequiredSpecified;
        private string SecurityRestrictAnonCombinedRestrictionForAnonymousUserField;
        private bool? SecurityRestrictAnonNoAccessField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityRestrictAnonNoAccessSpecified;
        private bool? SecurityRestrictAnonNoenumSamField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityRestrictAnonNoenumSamSpecified;
        private bool? SecurityRestrictAnonNoenumSamShareField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityRestrictAnonNoenumSamShareSpecified;
        private string[] SecurityRestrictedGroupsField;
        private long? VersionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VersionSpecified;
        /// <summary>
        /// Vserver, like every string field here, stays null when its element is absent from the
        /// XML.
        /// </summary>
        private string VserverField;

        /// <summary>
        /// A single string element, unlike the cap-list array that follows.
        /// </summary>
        [XmlElement("adv-audit-cap-staging")]
        public string AdvAuditCapStaging {
            get {
                return this.AdvAuditCapStagingField;
            }
            set {
                this.AdvAuditCapStagingField = value;
            }
        }

        /// <summary>
        /// Two entries produce a cap-list element with two string children. Null omits cap-list
        /// entirely, and an empty array writes an empty cap-list.
        /// </summary>
        [XmlArrayItem("string")]
        [XmlArray("cap-list")]
        public string[] CapList {
            get {
                return this.CapListField;
            }
            set {
                this.CapListField = value;
            }
        }

        /// <summary>
        /// Dspath, Filesyspath and Link are plain strings passed through unchanged.
        /// </summary>
        [XmlElement("dspath")]
        public string Dspath {
            get {
                return this.DspathField;
            }
            set {
                this.DspathField = value;
            }
        }
        
        /// <summary>
        /// Same layout as CapList but under an extension wrapper; the item name string is a literal
        /// element name.
        /// </summary>
        [XmlArray("extension")]
        [XmlArrayItem("string")]
        public string[] Extension {
            get {
                return this.ExtensionField;
            }
            set {
                this.ExtensionField = value;
            }
        }

        [XmlElement("filesyspath")]
        public string Filesyspath {
            get {
                return this.FilesyspathField;
            }
            set {
                this.FilesyspathField = value;
            }
        }

        [XmlElement("gpo-index")]
        public long? GpoIndex {
            get {
                return this.GpoIndexField;
            }
            set {
                // The value is stored first and the flag second. Assigning null still raises the
                // flag, so to stop sending gpo-index the caller resets GpoIndexSpecified to false.
                this.GpoIndexField = value;
                this.GpoIndexSpecified = true;
            }
        }

        /// <summary>
        /// GpoName, GpoStatus and GpoUuid are free strings; no format is checked for the uuid.
        /// </summary>
        [XmlElement("gpo-name")]
        public string GpoName {
            get {
                return this.GpoNameField;
            }
            set {
                this.GpoNameField = value;
            }
        }

        [XmlElement("gpo-status")]
        public string GpoStatus {
            get {
                return this.GpoStatusField;
            }
            set {
                this.GpoStatusField = value;
            }
        }

        [XmlElement("gpo-uuid")]
        public string GpoUuid {
            get {
                return this.GpoUuidField;
            }
            set {
                this.GpoUuidField = value;
            }
        }

        [XmlElement("link")]
        public string Link {
            get {
                return this.LinkField;
            }
            set {
                this.LinkField = value;
            }
        }

        /// <summary>
        /// Publication mode and hash version are strings, and any value is accepted.
        /// </summary>
        [XmlElement("registry-hash-publication-mode")]
        public string RegistryHashPublicationMode {
            get {
                return this.RegistryHashPublicationModeField;
            }
            set {
                this.RegistryHashPublicationModeField = value;
            }
        }

        [XmlElement("registry-hash-version")]
        public string RegistryHashVersion {
            get {
                return this.RegistryHashVersionField;
            }
            set {
                this.RegistryHashVersionField = value;
            }
        }

        [XmlElement("registry-refresh-interval")]
        public long? RegistryRefreshInterval {
            get {
                return this.RegistryRefreshIntervalField;
            }
            set {
                // The refresh interval and the random offset are independent. Setting one does not
                // touch the other's flag, and no relation between them is enforced.
                this.RegistryRefreshIntervalField = value;
                this.RegistryRefreshIntervalSpecified = true;
            }
        }

        [XmlElement("registry-refresh-random-offset")]
        public long? RegistryRefreshRandomOffset {
            get {
                return this.RegistryRefreshRandomOffsetField;
            }
            set {
                this.RegistryRefreshRandomOffsetField = value;
                this.RegistryRefreshRandomOffsetSpecified = true;
            }
        }

        /// <summary>
        /// The audit strings have no flags and are omitted only when null. The max log size beside
        /// them is a long with its own flag.
        /// </summary>
        [XmlElement("security-audit-log-ret-method")]
        public string SecurityAuditLogRetMethod {
            get {
                return this.SecurityAuditLogRetMethodField;
            }
            set {
                this.SecurityAuditLogRetMethodField = value;
            }
        }

        [XmlElement("security-audit-logon-events")]
        public string SecurityAuditLogonEvents {
            get {
                return this.SecurityAuditLogonEventsField;
            }
            set {
                this.SecurityAuditLogonEventsField = value;
            }
        }

        [XmlElement("security-audit-max-log-size")]
        public long? SecurityAuditMaxLogSize {
            get {
                return this.SecurityAuditMaxLogSizeField;
            }
            set {
                this.SecurityAuditMaxLogSizeField = value;
                this.SecurityAuditMaxLogSizeSpecified = true;
            }
        }

        [XmlElement("security-audit-object-access")]
        public string SecurityAuditObjectAccess {
            get {
                return this.SecurityAuditObjectAccessField;
            }
            set {
                this.SecurityAuditObjectAccessField = value;
            }
        }

        /// <summary>
        /// Each path is one gpo-file-security-path child inside security-file-security.
        /// </summary>
        [XmlArray("security-file-security")]
        [XmlArrayItem("gpo-file-security-path")]
        public string[] SecurityFileSecurity {
            get {
                return this.SecurityFileSecurityField;
            }
            set {
                this.SecurityFileSecurityField = value;
            }
        }

        /// <summary>
        /// The three kerberos values are separate long fields with separate flags. Any long is
        /// accepted, negatives included, and XML text outside the Int64 range fails on read.
        /// </summary>
        [XmlElement("security-kerberos-clock-skew")]
        public long? SecurityKerberosClockSkew {
            get {
                return this.SecurityKerberosClockSkewField;
            }
            set {
                this.SecurityKerberosClockSkewField = value;
                this.SecurityKerberosClockSkewSpecified = true;
            }
        }

        [XmlElement("security-kerberos-renewal-age")]
        public long? SecurityKerberosRenewalAge {
            get {
                return this.SecurityKerberosRenewalAgeField;
            }
            set {
                this.SecurityKerberosRenewalAgeField = value;
                this.SecurityKerberosRenewalAgeSpecified = true;
            }
        }

        [XmlElement("security-kerberos-ticket-age")]
        public long? SecurityKerberosTicketAge {
            get {
                return this.SecurityKerberosTicketAgeField;
            }
            set {
                this.SecurityKerberosTicketAgeField = value;
                this.SecurityKerberosTicketAgeSpecified = true;
            }
        }

        /// <summary>
        /// ChangeNotify, Security, TakeOwnership and RestrictedGroups all use gpo-user-group items,
        /// so the item elements alone cannot tell the lists apart; the wrapper name decides which
        /// property receives them.
        /// </summary>
        [XmlArray("security-privilege-rights-change-notify")]
        [XmlArrayItem("gpo-user-group")]
        public string[] SecurityPrivilegeRightsChangeNotify {
            get {
                return this.SecurityPrivilegeRightsChangeNotifyField;
            }
            set {
                this.SecurityPrivilegeRightsChangeNotifyField = value;
            }
        }

        [XmlArray("security-privilege-rights-security")]
        [XmlArrayItem("gpo-user-group")]
        public string[] SecurityPrivilegeRightsSecurity {
            get {
                return this.SecurityPrivilegeRightsSecurityField;
            }
            set {
                this.SecurityPrivilegeRightsSecurityField = value;
            }
        }

        [XmlArray("security-privilege-rights-take-ownership")]
        [XmlArrayItem("gpo-user-group")]
        public string[] SecurityPrivilegeRightsTakeOwnership {
            get {
                return this.SecurityPrivilegeRightsTakeOwnershipField;
            }
            set {
                this.SecurityPrivilegeRightsTakeOwnershipField = value;
            }
        }

        [XmlElement("security-registry-signing-required")]
        public bool? SecurityRegistrySigningRequired {
            get {
                return this.SecurityRegistrySigningRequiredField;
            }
            set {
                // True on read whenever the element is present, because the deserializer goes
                // through this setter.
                this.SecurityRegistrySigningRequiredField = value;
                this.SecurityRegistrySigningRequiredSpecified = true;
            }
        }

        /// <summary>
        /// A plain string, not a nullable boolean like the three restrict-anon flags below, so it
        /// has no Specified flag and is omitted only when null.
        /// </summary>
        [XmlElement("security-restrict-anon-combined-restriction-for-anonymous-user")]
        public string SecurityRestrictAnonCombinedRestrictionForAnonymousUser {
            get {
                return this.SecurityRestrictAnonCombinedRestrictionForAnonymousUserField;
            }
            set {
                this.SecurityRestrictAnonCombinedRestrictionForAnonymousUserField = value;
            }
        }

        /// <summary>
        /// Each of these three booleans has its own flag. Setting one to false still writes the
        /// element with false, which differs from leaving it unset, where no element is written at
        /// all.
        /// </summary>
        [XmlElement("security-restrict-anon-no-access")]
        public bool? SecurityRestrictAnonNoAccess {
            get {
                return this.SecurityRestrictAnonNoAccessField;
            }
            set {
                this.SecurityRestrictAnonNoAccessField = value;
                this.SecurityRestrictAnonNoAccessSpecified = true;
            }
        }

        [XmlElement("security-restrict-anon-noenum-sam")]
        public bool? SecurityRestrictAnonNoenumSam {
            get {
                return this.SecurityRestrictAnonNoenumSamField;
            }
            set {
                this.SecurityRestrictAnonNoenumSamField = value;
                this.SecurityRestrictAnonNoenumSamSpecified = true;
            }
        }

        [XmlElement("security-restrict-anon-noenum-sam-share")]
        public bool? SecurityRestrictAnonNoenumSamShare {
            get {
                return this.SecurityRestrictAnonNoenumSamShareField;
            }
            set {
                this.SecurityRestrictAnonNoenumSamShareField = value;
                this.SecurityRestrictAnonNoenumSamShareSpecified = true;
            }
        }

        /// <summary>
        /// The setter keeps the reference it is given, so a caller's array is shared with this
        /// object rather than copied.
        /// </summary>
        [XmlArray("security-restricted-groups")]
        [XmlArrayItem("gpo-user-group")]
        public string[] SecurityRestrictedGroups {
            get {
                return this.SecurityRestrictedGroupsField;
            }
            set {
                this.SecurityRestrictedGroupsField = value;
            }
        }

        /// <summary>
        /// version is a nullable long with its own flag, separate from the string
        /// registry-hash-version.
        /// </summary>
        [XmlElement("version")]
        public long? Version {
            get {
                return this.VersionField;
            }
            set {
                // Same order as the other setters: field first, flag second; nothing else in this
                // class reads the flag.
                this.VersionField = value;
                this.VersionSpecified = true;
            }
        }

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
