#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Lun {
    [global::System.Xml.Serialization.XmlRootAttribute("lun-set-space-reservation-info")]
    public partial class LunSetSpaceReservationInfo : global::GaldaLor.NaApi<LunSetSpaceReservationInfoResult> {
        /// <summary>
        /// Request mapped to lun-set-space-reservation-info; its generic argument ties it to
        /// LunSetSpaceReservationInfoResult, which declares no members of its own, so a reply
        /// yields only what ApiResult holds. Enable is a nullable bool with no companion Specified
        /// flag, so whether a null Enable is written is left to XmlSerializer's own handling of
        /// Nullable members rather than to a flag the caller can clear.
        /// </summary>
        private global::System.Nullable<bool> EnableField;
        /// <summary>
        /// A null Path makes XmlSerializer leave the path element out, while an empty string is
        /// still written as an empty path element, so null and empty produce different requests.
        /// </summary>
        private string PathField;
        
        /// <summary>
        /// Nullable&lt;bool&gt; gives three states, null, true and false; a plain bool would
        /// default to false and could not record that the caller never chose a value.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("enable")]
        public global::System.Nullable<bool> Enable {
            get {
                return this.EnableField;
            }
            set {
                this.EnableField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunSetSpaceReservationInfoResult : GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.Lun {
    [global::System.Xml.Serialization.XmlRootAttribute("iscsi-pr-nexus")]
    public partial class IscsiPrNexus : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Record mapped to iscsi-pr-nexus; unlike the NaApi classes it names no result type and
        /// only describes data. Initiator, Isid and ThirdPartyInitiatorName are strings left out
        /// when null, and TpgroupTag is the one member with a Specified flag.
        /// </summary>
        private string InitiatorField;
        private string IsidField;
        private string ThirdPartyInitiatorNameField;
        private global::System.Nullable<int> TpgroupTagField;
        /// <summary>
        /// Public but XmlIgnore'd, so it never appears as an element itself; by naming convention
        /// XmlSerializer consults a bool called TpgroupTagSpecified before writing TpgroupTag and
        /// omits tpgroup-tag while it is false. It starts false, so a fresh nexus sends no
        /// tpgroup-tag until the property is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TpgroupTagSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute("initiator")]
        public string Initiator {
            get {
                return this.InitiatorField;
            }
            set {
                this.InitiatorField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("isid")]
        public string Isid {
            get {
                return this.IsidField;
            }
            set {
                this.IsidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("third-party-initiator-name")]
        public string ThirdPartyInitiatorName {
            get {
                return this.ThirdPartyInitiatorNameField;
            }
            set {
                this.ThirdPartyInitiatorNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("tpgroup-tag")]
        public global::System.Nullable<int> TpgroupTag {
            get {
                return this.TpgroupTagField;
            }
            set {
                // XmlSerializer fills properties through their setters, so reading a reply that
                // contains tpgroup-tag passes through here and leaves the flag true; a reply
                // without that element leaves both the value null and the flag false.
                this.TpgroupTagField = value;
                // The flag is raised on every assignment, including null, so it records that the
                // property was set, not that it holds a value. Example: TpgroupTag = 5 sets the
                // flag and writes tpgroup-tag with 5; setting TpgroupTagSpecified = false
                // afterwards drops the element while 5 stays in the field, and any later
                // assignment raises the flag again, so a clear must come after the last
                // assignment.
                this.TpgroupTagSpecified = true;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.Ldap {
    using System = global::System;
    [global::System.Xml.Serialization.XmlRootAttribute("ldap-config-create")]
    public partial class LdapConfigCreate : global::GaldaLor.NaApi<LdapConfigCreateResult> {
        /// <summary>
        /// Request mapped to ldap-config-create. Of its three members only ReturnRecord has a
        /// Specified flag; ClientConfig is a string omitted when null, and ClientEnabled, like
        /// Enable on the LUN request, has no flag the caller can clear.
        /// </summary>
        private string ClientConfigField;
        private global::System.Nullable<bool> ClientEnabledField;
        private global::System.Nullable<bool> ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute("client-config")]
        public string ClientConfig {
            get {
                return this.ClientConfigField;
            }
            set {
                this.ClientConfigField = value;
            }
        }
        
        /// <summary>
        /// System here resolves through the namespace-level alias to global::System, so the name
        /// cannot bind to some other System namespace or type reachable from
        /// GaldaLor.Filer.Vserver.Ldap; the backing field spells out global:: directly for the same
        /// effect.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("client-enabled")]
        public System.Nullable<bool> ClientEnabled {
            get {
                return this.ClientEnabledField;
            }
            set {
                this.ClientEnabledField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("return-record")]
        public System.Nullable<bool> ReturnRecord {
            get {
                return this.ReturnRecordField;
            }
            set {
                this.ReturnRecordField = value;
                // ReturnRecord = false still raises the flag and sends a return-record element
                // holding false, which differs from never assigning it, where no return-record
                // element is sent at all.
                this.ReturnRecordSpecified = true;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LdapConfigCreateResult : GaldaLor.ApiResult {
        /// <summary>
        /// Filled from the result element of the results reply; when the reply has no result
        /// element it stays null, so callers must check it before reading the LdapConfig inside.
        /// </summary>
        private LdapConfig ResultField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("result")]
        public LdapConfig Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.Iscsi {
    [global::System.Xml.Serialization.XmlRootAttribute("iscsi-stats-info")]
    public partial class IscsiStatsInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Record mapped to iscsi-stats-info that nests four statistics records and a vserver name,
        /// each nested record written as its own child element under the name on its property. Any
        /// of the five left null is skipped on write and stays null after reading a reply that
        /// lacks it, so each group must be null-checked separately.
        /// </summary>
        private IscsiCdbStatsInfo IscsiCdbStatsField;
        private IscsiErrorStatsInfo IscsiErrorStatsField;
        private IscsiReceivedStatsInfo IscsiReceivedStatsField;
        private IscsiTransmittedStatsInfo IscsiTransmittedStatsField;
        private string VserverField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("iscsi-cdb-stats")]
        public IscsiCdbStatsInfo IscsiCdbStats {
            get {
                return this.IscsiCdbStatsField;
            }
            set {
                this.IscsiCdbStatsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("iscsi-error-stats")]
        public IscsiErrorStatsInfo IscsiErrorStats {
            get {
                return this.IscsiErrorStatsField;
            }
            set {
                this.IscsiErrorStatsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("iscsi-received-stats")]
        public IscsiReceivedStatsInfo IscsiReceivedStats {
            get {
                return this.IscsiReceivedStatsField;
            }
            set {
                this.IscsiReceivedStatsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("iscsi-transmitted-stats")]
        public IscsiTransmittedStatsInfo IscsiTransmittedStats {
            get {
                return this.IscsiTransmittedStatsField;
            }
            set {
                this.IscsiTransmittedStatsField = value;
            }
        }
        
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
}

namespace GaldaLor.Filer.Vserver.Iscsi {
    using System = global::System;

    [global::System.Xml.Serialization.XmlRootAttribute("iscsi-isns-info")]
    public partial class IscsiIsnsInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Record mapped to iscsi-isns-info. The three nullable members, IsIsnsEnabled,
        /// LastSuccessfulUpdate and LastUpdateAttempt, each carry a Specified flag raised by their
        /// setters, while the four string members rely only on being null to be left out.
        /// </summary>
        private global::System.Nullable<bool> IsIsnsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsIsnsEnabledSpecified;
        private string IsnsEntityIdField;
        private string IsnsIpAddrField;
        /// <summary>
        /// A 64-bit number stored exactly as received; the class does no conversion, so
        /// interpreting it is left to the caller, and a reply value outside the long range makes
        /// deserialization fail.
        /// </summary>
        private global::System.Nullable<long> LastSuccessfulUpdateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastSuccessfulUpdateSpecified;
        private global::System.Nullable<long> LastUpdateAttemptField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastUpdateAttemptSpecified;
        private string LastUpdateResultField;
        private string VserverField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-isns-enabled")]
        public System.Nullable<bool> IsIsnsEnabled {
            get {
                return this.IsIsnsEnabledField;
            }
            set {
                this.IsIsnsEnabledField = value;
                // Example: IsIsnsEnabled = null still raises the flag, so the flag alone cannot
                // tell a caller whether a value is present; test HasValue on the property for
                // that.
                this.IsIsnsEnabledSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("isns-entity-id")]
        public string IsnsEntityId {
            get {
                return this.IsnsEntityIdField;
            }
            set {
                this.IsnsEntityIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("isns-ip-addr")]
        public string IsnsIpAddr {
            get {
                return this.IsnsIpAddrField;
            }
            set {
                this.IsnsIpAddrField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("last-successful-update")]
        public System.Nullable<long> LastSuccessfulUpdate {
            get {
                return this.LastSuccessfulUpdateField;
            }
            set {
                this.LastSuccessfulUpdateField = value;
                this.LastSuccessfulUpdateSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("last-update-attempt")]
        public System.Nullable<long> LastUpdateAttempt {
            get {
                return this.LastUpdateAttemptField;
            }
            set {
                this.LastUpdateAttemptField = value;
                // LastUpdateAttempt and LastSuccessfulUpdate have independent flags; assigning one
                // never raises the other, so a record can send one of these values without the
                // other.
                this.LastUpdateAttemptSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("last-update-result")]
        public string LastUpdateResult {
            get {
                return this.LastUpdateResultField;
            }
            set {
                this.LastUpdateResultField = value;
            }
        }
        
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
}

namespace GaldaLor.Filer.Vserver.Iscsi {

    [global::System.Xml.Serialization.XmlRootAttribute("iscsi-interface-accesslist-add")]
    public partial class IscsiInterfaceAccesslistAdd : global::GaldaLor.NaApi<IscsiInterfaceAccesslistAddResult> {
        /// <summary>
        /// Request mapped to iscsi-interface-accesslist-add carrying two strings, an initiator and
        /// an interface name; neither has a flag, a null one is simply omitted, and the paired
        /// result declares no members.
        /// </summary>
        private string InitiatorField;
        private string InterfaceNameField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("initiator")]
        public string Initiator {
            get {
                return this.InitiatorField;
            }
            set {
                this.InitiatorField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("interface-name")]
        public string InterfaceName {
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class IscsiInterfaceAccesslistAddResult : GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.Iscsi {
    using System = global::System;

    [global::System.Xml.Serialization.XmlRootAttribute("iscsi-error-stats-info")]
    public partial class IscsiErrorStatsInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Record mapped to iscsi-error-stats-info holding ten nullable 64-bit counters, none with
        /// a Specified flag. Total is only stored; nothing here derives it from or checks it
        /// against the other nine, and a counter missing from a reply reads as null rather than
        /// zero.
        /// </summary>
        private global::System.Nullable<long> DataDigestField;
        private global::System.Nullable<long> FailedLoginsField;
        private global::System.Nullable<long> FailedLogoutsField;
        private global::System.Nullable<long> FailedTaskMgtField;
        private global::System.Nullable<long> FailedTextCmdField;
        private global::System.Nullable<long> HdrDigestField;
        private global::System.Nullable<long> InvalidHeaderField;
        private global::System.Nullable<long> OutsideCmdSnWindowField;
        /// <summary>
        /// This Protocol is a single nullable long, unlike the string array of the same name on
        /// ExportRuleInfo, so the two cannot be handled by shared code.
        /// </summary>
        private global::System.Nullable<long> ProtocolField;
        private global::System.Nullable<long> TotalField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("data-digest")]
        public System.Nullable<long> DataDigest {
            get {
                return this.DataDigestField;
            }
            set {
                this.DataDigestField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("failed-logins")]
        public System.Nullable<long> FailedLogins {
            get {
                return this.FailedLoginsField;
            }
            set {
                this.FailedLoginsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("failed-logouts")]
        public System.Nullable<long> FailedLogouts {
            get {
                return this.FailedLogoutsField;
            }
            set {
                this.FailedLogoutsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("failed-task-mgt")]
        public System.Nullable<long> FailedTaskMgt {
            get {
                return this.FailedTaskMgtField;
            }
            set {
                this.FailedTaskMgtField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("failed-text-cmd")]
        public System.Nullable<long> FailedTextCmd {
            get {
                return this.FailedTextCmdField;
            }
            set {
                this.FailedTextCmdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("hdr-digest")]
        public System.Nullable<long> HdrDigest {
            get {
                return this.HdrDigestField;
            }
            set {
                this.HdrDigestField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("invalid-header")]
        public System.Nullable<long> InvalidHeader {
            get {
                return this.InvalidHeaderField;
            }
            set {
                this.InvalidHeaderField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("outside-cmd-sn-window")]
        public System.Nullable<long> OutsideCmdSnWindow {
            get {
                return this.OutsideCmdSnWindowField;
            }
            set {
                this.OutsideCmdSnWindowField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("protocol")]
        public System.Nullable<long> Protocol {
            get {
                return this.ProtocolField;
            }
            set {
                this.ProtocolField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("total")]
        public System.Nullable<long> Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.Igroup {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("igroup-destroy")]
    public partial class IgroupDestroy : global::GaldaLor.NaApi<IgroupDestroyResult> {
        /// <summary>
        /// Request mapped to igroup-destroy. Force is flagged like TpgroupTag: a fresh request
        /// omits force entirely, and assigning Force, even to false, puts a force element in the
        /// request.
        /// </summary>
        private global::System.Nullable<bool> ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        /// <summary>
        /// InitiatorGroupName is a plain string with no validation in this class; an empty name is
        /// still written as an empty initiator-group-name element.
        /// </summary>
        private string InitiatorGroupNameField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("force")]
        public global::System.Nullable<bool> Force {
            get {
                return this.ForceField;
            }
            set {
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-name")]
        public string InitiatorGroupName {
            get {
                return this.InitiatorGroupNameField;
            }
            set {
                this.InitiatorGroupNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class IgroupDestroyResult : GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.Fpolicy {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("fpolicy-server-status-info")]
    public partial class FpolicyServerStatusInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Record mapped to fpolicy-server-status-info. ConnectedSince is a plain int with no
        /// Specified flag, so it is written even when never assigned, holding 0, and reading a
        /// reply that lacks the element leaves it at 0, making absent and zero indistinguishable. A
        /// reply value beyond the 32-bit int range makes deserialization throw.
        /// </summary>
        private int ConnectedSinceField;
        private string DisconnectReasonField;
        /// <summary>
        /// DisconnectedSince follows the same int rules, so a record read from a reply always holds
        /// a number for both values, 0 wherever the element was missing.
        /// </summary>
        private int DisconnectedSinceField;
        private string FpolicyServerField;
        private string NodeField;
        private string PolicyNameField;
        /// <summary>
        /// ServerStatus, ServerType and the other strings are kept exactly as received; the class
        /// maps no status text to an enum or constant, so comparisons against them must match the
        /// reply's spelling.
        /// </summary>
        private string ServerStatusField;
        private string ServerTypeField;
        private string VserverField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("connected-since")]
        public int ConnectedSince {
            get {
                return this.ConnectedSinceField;
            }
            set {
                this.ConnectedSinceField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("disconnect-reason")]
        public string DisconnectReason {
            get {
                return this.DisconnectReasonField;
            }
            set {
                this.DisconnectReasonField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("disconnected-since")]
        public int DisconnectedSince {
            get {
                return this.DisconnectedSinceField;
            }
            set {
                this.DisconnectedSinceField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("fpolicy-server")]
        public string FpolicyServer {
            get {
                return this.FpolicyServerField;
            }
            set {
                this.FpolicyServerField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("server-status")]
        public string ServerStatus {
            get {
                return this.ServerStatusField;
            }
            set {
                this.ServerStatusField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("server-type")]
        public string ServerType {
            get {
                return this.ServerTypeField;
            }
            set {
                this.ServerTypeField = value;
            }
        }
        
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
}

namespace GaldaLor.Filer.Vserver.FileserviceAudit {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("fileservice-audit-disable")]
    public partial class FileserviceAuditDisable : global::GaldaLor.NaApi<FileserviceAuditDisableResult> {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FileserviceAuditDisableResult : GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("file-directory-security-ntfs-dacl-get-iter")]
    public partial class FileDirectorySecurityNtfsDaclGetIter : global::GaldaLor.NaApi<FileDirectorySecurityNtfsDaclGetIterResult> {
        /// <summary>
        /// Request mapped to file-directory-security-ntfs-dacl-get-iter. Query and
        /// DesiredAttributes use the same FileDirectorySecurityNtfsDacl class the reply returns in
        /// its attributes list, so one type serves for the query element, the desired-attributes
        /// element and each returned item; either left null is not written.
        /// </summary>
        private FileDirectorySecurityNtfsDacl DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Only MaxRecords among the four members has a Specified flag; the other three are
        /// reference types, for which null already keeps the element out.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FileDirectorySecurityNtfsDacl QueryField;
        /// <summary>
        /// Tag is a string like the reply's NextTag, so a NextTag value can be assigned here
        /// without conversion; this class does not do that itself, leaving any sequence of calls to
        /// the caller.
        /// </summary>
        private string TagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public FileDirectorySecurityNtfsDacl DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Example: MaxRecords = 100 raises the flag and writes max-records with 100, while
                // a request built without touching MaxRecords sends no max-records element.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public FileDirectorySecurityNtfsDacl Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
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
    public partial class FileDirectorySecurityNtfsDaclGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Read from an attributes-list wrapper whose children are
        /// file-directory-security-ntfs-dacl elements, one array entry per child in document order.
        /// If the reply has no attributes-list wrapper the array stays null, so check for null
        /// before iterating; children with any other name are not collected.
        /// </summary>
        private FileDirectorySecurityNtfsDacl[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// NumRecords is read independently of the array; nothing here checks that it equals
        /// AttributesList.Length, so use the array length when indexing.
        /// </summary>
        private global::System.Nullable<long> NumRecordsField;
        
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("file-directory-security-ntfs-dacl")]
        public FileDirectorySecurityNtfsDacl[] AttributesList {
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
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.Fcp {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("fcp-service-get-iter")]
    public partial class FcpServiceGetIter : global::GaldaLor.NaApi<FcpServiceGetIterResult> {
        /// <summary>
        /// Request mapped to fcp-service-get-iter with the same four-member shape as the other
        /// get-iter requests, typed here on FcpServiceInfo; reply items must be named
        /// fcp-service-info to match the XmlArrayItem name on the result.
        /// </summary>
        private FcpServiceInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FcpServiceInfo QueryField;
        private string TagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public FcpServiceInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Assigning MaxRecords = null still raises the flag, so it is the flag, not the
                // value, that governs whether max-records is considered for output; clear
                // MaxRecordsSpecified to send none.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public FcpServiceInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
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
    public partial class FcpServiceGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// The setter stores the array reference it is given, so changes a caller later makes to
        /// that same array are seen through AttributesList, as with every array property in these
        /// classes.
        /// </summary>
        private FcpServiceInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("fcp-service-info")]
        public FcpServiceInfo[] AttributesList {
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
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Vserver.Exports {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("export-rule-info")]
    public partial class ExportRuleInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Record mapped to export-rule-info. Three nullable members carry Specified flags:
        /// IsAllowDevIsEnabled, IsAllowSetUidEnabled and RuleIndex. Four string arrays (Protocol,
        /// RoRule, RwRule and SuperUserSecurity) each serialize as a wrapper element holding one
        /// child per entry.
        /// </summary>
        private string AnonymousUserIdField;
        private string ClientMatchField;
        private string ExportChownModeField;
        private string ExportNtfsUnixSecurityOpsField;
        private global::System.Nullable<bool> IsAllowDevIsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAllowDevIsEnabledSpecified;
        private global::System.Nullable<bool> IsAllowSetUidEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAllowSetUidEnabledSpecified;
        private string PolicyNameField;
        /// <summary>
        /// Example: Protocol = { "x", "y" } writes a protocol element containing two
        /// access-protocol children, x then y; a null array writes no protocol element, while an
        /// empty array writes an empty protocol wrapper.
        /// </summary>
        private string[] ProtocolField;
        /// <summary>
        /// RoRule, RwRule and SuperUserSecurity all use security-flavor as the child name, so only
        /// the wrapper name (ro-rule, rw-rule or super-user-security) tells their entries apart in
        /// the XML; changing a wrapper attribute would move entries between lists.
        /// </summary>
        private string[] RoRuleField;
        /// <summary>
        /// RuleIndex is a nullable long whose setter raises RuleIndexSpecified; no range check is
        /// made, so zero or negative indexes are sent as given.
        /// </summary>
        private global::System.Nullable<long> RuleIndexField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RuleIndexSpecified;
        private string[] RwRuleField;
        private string[] SuperUserSecurityField;
        private string VserverNameField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("anonymous-user-id")]
        public string AnonymousUserId {
            get {
                return this.AnonymousUserIdField;
            }
            set {
                this.AnonymousUserIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("client-match")]
        public string ClientMatch {
            get {
                return this.ClientMatchField;
            }
            set {
                this.ClientMatchField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("export-chown-mode")]
        public string ExportChownMode {
            get {
                return this.ExportChownModeField;
            }
            set {
                this.ExportChownModeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("export-ntfs-unix-security-ops")]
        public string ExportNtfsUnixSecurityOps {
            get {
                return this.ExportNtfsUnixSecurityOpsField;
            }
            set {
                this.ExportNtfsUnixSecurityOpsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-allow-dev-is-enabled")]
        public System.Nullable<bool> IsAllowDevIsEnabled {
            get {
                return this.IsAllowDevIsEnabledField;
            }
            set {
                this.IsAllowDevIsEnabledField = value;
                this.IsAllowDevIsEnabledSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-allow-set-uid-enabled")]
        public System.Nullable<bool> IsAllowSetUidEnabled {
            get {
                return this.IsAllowSetUidEnabledField;
            }
            set {
                this.IsAllowSetUidEnabledField = value;
                this.IsAllowSetUidEnabledSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute("protocol")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("access-protocol")]
        public string[] Protocol {
            get {
                return this.ProtocolField;
            }
            set {
                this.ProtocolField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute("ro-rule")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("security-flavor")]
        public string[] RoRule {
            get {
                return this.RoRuleField;
            }
            set {
                this.RoRuleField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("rule-index")]
        public System.Nullable<long> RuleIndex {
            get {
                return this.RuleIndexField;
            }
            set {
                this.RuleIndexField = value;
                this.RuleIndexSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute("rw-rule")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("security-flavor")]
        public string[] RwRule {
            get {
                return this.RwRuleField;
            }
            set {
                this.RwRuleField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute("super-user-security")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("security-flavor")]
        public string[] SuperUserSecurity {
            get {
                return this.SuperUserSecurityField;
            }
            set {
                this.SuperUserSecurityField = value;
            }
        }
        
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

    [global::System.Xml.Serialization.XmlRootAttribute("export-policy-rename")]
    public partial class ExportPolicyRename : global::GaldaLor.NaApi<ExportPolicyRenameResult> {
        /// <summary>
        /// Request mapped to export-policy-rename with two plain strings, policy-name and
        /// new-policy-name; nothing checks that they differ or are non-empty, and the paired result
        /// declares no members.
        /// </summary>
        private string NewPolicyNameField;
        private string PolicyNameField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("new-policy-name")]
        public string NewPolicyName {
            get {
                return this.NewPolicyNameField;
            }
            set {
                this.NewPolicyNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class ExportPolicyRenameResult : GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.Cifs {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("volume-charmap-set")]
    public partial class VolumeCharmapSet : global::GaldaLor.NaApi<VolumeCharmapSetResult> {
        /// <summary>
        /// Request mapped to volume-charmap-set with two plain strings, charmap and volume, passed
        /// through as given; the class does not check or parse the charmap text.
        /// </summary>
        private string CharmapField;
        private string VolumeField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("charmap")]
        public string Charmap {
            get {
                return this.CharmapField;
            }
            set {
                this.CharmapField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VolumeCharmapSetResult : GaldaLor.ApiResult {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("cifs-local-group-modify")]
    public partial class CifsLocalGroupModify : global::GaldaLor.NaApi<CifsLocalGroupModifyResult> {
        /// <summary>
        /// Request mapped to cifs-local-group-modify. A null Description is omitted, while an empty
        /// string is sent as an empty description element, so the two choices produce different
        /// requests.
        /// </summary>
        private string DescriptionField;
        private string GroupNameField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("description")]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("group-name")]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsLocalGroupModifyResult : GaldaLor.ApiResult {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("cifs-local-group-get-iter")]
    public partial class CifsLocalGroupGetIter : global::GaldaLor.NaApi<CifsLocalGroupGetIterResult> {
        /// <summary>
        /// Request mapped to cifs-local-group-get-iter, built on CifsLocalGroup like its result
        /// items; of its members only MaxRecords can be suppressed through a flag once assigned,
        /// and the rest are dropped only by being null.
        /// </summary>
        private CifsLocalGroup DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsLocalGroup QueryField;
        private string TagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public CifsLocalGroup DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public CifsLocalGroup Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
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
    public partial class CifsLocalGroupGetIterResult : GaldaLor.ApiResult {
        private CifsLocalGroup[] AttributesListField;
        /// <summary>
        /// NextTag is null whenever the reply carries no next-tag element, which is the only way
        /// this result shows that none was sent.
        /// </summary>
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("cifs-local-group")]
        public CifsLocalGroup[] AttributesList {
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
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("cifs-home-directory-search-path-reorder")]
    public partial class CifsHomeDirectorySearchPathReorder : global::GaldaLor.NaApi<CifsHomeDirectorySearchPathReorderResult> {
        /// <summary>
        /// Request mapped to cifs-home-directory-search-path-reorder. ToPosition is a nullable long
        /// with no Specified flag and no range check, so any number assigned, including zero or a
        /// negative value, goes into the request unchanged.
        /// </summary>
        private string PathField;
        private global::System.Nullable<long> ToPositionField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("to-position")]
        public System.Nullable<long> ToPosition {
            get {
                return this.ToPositionField;
            }
            set {
                this.ToPositionField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsHomeDirectorySearchPathReorderResult : GaldaLor.ApiResult {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("cifs-domain-preferred-dc-add")]
    public partial class CifsDomainPreferredDcAdd : global::GaldaLor.NaApi<CifsDomainPreferredDcAddResult> {
        /// <summary>
        /// Request mapped to cifs-domain-preferred-dc-add, pairing one domain string with a list of
        /// strings; the paired result declares no members.
        /// </summary>
        private string DomainField;
        /// <summary>
        /// Example: PreferredDc = { "x", "y" } writes a preferred-dc element with two string
        /// children, x then y, in array order; a null array writes no preferred-dc element.
        /// </summary>
        private string[] PreferredDcField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("domain")]
        public string Domain {
            get {
                return this.DomainField;
            }
            set {
                this.DomainField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute("preferred-dc")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("string")]
        public string[] PreferredDc {
            get {
                return this.PreferredDcField;
            }
            set {
                this.PreferredDcField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsDomainPreferredDcAddResult : GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Cluster.Vserver {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("vserver-stop")]
    public partial class VserverStop : global::GaldaLor.NaApi<VserverStopResult> {
        /// <summary>
        /// Request mapped to vserver-stop, whose only member is the vserver-name string; a request
        /// with no name assigned still serializes, simply without a vserver-name element, since
        /// nothing here requires it.
        /// </summary>
        private string VserverNameField;
        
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
    public partial class VserverStopResult : GaldaLor.ApiResult {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("vserver-motd-get-iter")]
    public partial class VserverMotdGetIter : global::GaldaLor.NaApi<VserverMotdGetIterResult> {
        /// <summary>
        /// Request mapped to vserver-motd-get-iter, typed on VserverMotdInfo for the query, the
        /// desired attributes and the result items alike.
        /// </summary>
        private VserverMotdInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private VserverMotdInfo QueryField;
        private string TagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public VserverMotdInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public VserverMotdInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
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
    public partial class VserverMotdGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Read from vserver-motd-info children of attributes-list. With NextTag and NumRecords
        /// this mirrors the other get-iter results member for member, so code handling one of them
        /// carries over to the others by swapping the item type.
        /// </summary>
        private VserverMotdInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("vserver-motd-info")]
        public VserverMotdInfo[] AttributesList {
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
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.VserverPeer {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("vserver-peer-delete")]
    public partial class VserverPeerDelete : global::GaldaLor.NaApi<VserverPeerDeleteResult> {
        /// <summary>
        /// Request mapped to vserver-peer-delete, naming two vservers, Vserver and PeerVserver, as
        /// plain strings, plus the flagged Force option.
        /// </summary>
        private global::System.Nullable<bool> ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string PeerVserverField;
        private string VserverField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("force")]
        public global::System.Nullable<bool> Force {
            get {
                return this.ForceField;
            }
            set {
                this.ForceField = value;
                // As with IgroupDestroy.Force, leaving Force unassigned keeps the force element
                // out of the request, while Force = true or Force = false puts it in.
                this.ForceSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("peer-vserver")]
        public string PeerVserver {
            get {
                return this.PeerVserverField;
            }
            set {
                this.PeerVserverField = value;
            }
        }
        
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
    public partial class VserverPeerDeleteResult : GaldaLor.ApiResult {
    }
}
