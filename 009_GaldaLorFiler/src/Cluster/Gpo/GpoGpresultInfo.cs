namespace GaldaLor.Filer.Cluster.Gpo {
/// <summary>
/// Utility class containing GPO info.
///*Attributes*: key, required, modifiable
/// </summary>
[global::System.Xml.Serialization.XmlRoot("gpo-gpresult-info")]
public partial class GpoGpresultInfo : global::GaldaLor.NaSerializable {
    private string AdvAuditCapStagingField;
    private string[] CapListField;
    private string DspathField;
    private string[] ExtensionField;
    private string FilesyspathField;
    private long? GpoIndexField;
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
    private long? SecurityAuditMaxLogSizeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityAuditMaxLogSizeSpecified;
    private string SecurityAuditObjectAccessField;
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
    private string VserverField;
    /// <summary>
    /// Auditing category override. "true" if per user Auditing Override is enabled. "false" otherwise.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("adv-audit-cap-staging")]
    public string AdvAuditCapStaging {
        // This holds the text "true" or "false" rather than a bool, so callers must parse it and
        // cannot cast it.
        get {
            return AdvAuditCapStagingField;
        }
        set {
            AdvAuditCapStagingField = value;
        }
    }

    /// <summary>
    /// Specifies capability id lists configured in a GPO.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlArray("cap-list")]
    [global::System.Xml.Serialization.XmlArrayItem("string")]
    public string[] CapList {
        // Each capability id is written as its own element named "string".
        get {
            return CapListField;
        }
        set {
            CapListField = value;
        }
    }

    /// <summary>
    /// Path to the AD object corresponding to the GPO.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("dspath")]
    public string Dspath {
        get {
            return DspathField;
        }
        set {
            DspathField = value;
        }
    }

    /// <summary>
    /// Specifies the client-side extension DLLs that need to be run whenever a GPO object is applied.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlArray("extension")]
    [global::System.Xml.Serialization.XmlArrayItem("string")]
    public string[] Extension {
        // Each DLL entry is written as its own element named "string", just as in CapList.
        get {
            return ExtensionField;
        }
        set {
            ExtensionField = value;
        }
    }

    /// <summary>
    /// Path to the container on the filesystem where the GPO's settings are stored.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("filesyspath")]
    public string Filesyspath {
        get {
            return FilesyspathField;
        }
        set {
            FilesyspathField = value;
        }
    }

    /// <summary>
    /// Index value of the GPO. GPO index associated with the policies.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("gpo-index")]
    public long? GpoIndex {
        get {
            return GpoIndexField;
        }
        set {
            GpoIndexField = value;
            // Assigning the index, even null, sets GpoIndexSpecified to true.
            GpoIndexSpecified = true;
        }
    }

    /// <summary>
    /// Name of the GPO.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("gpo-name")]
    public string GpoName {
        get {
            return GpoNameField;
        }
        set {
            GpoNameField = value;
        }
    }

    /// <summary>
    /// 'gpo-policy-enabled' indicates that the GPO is enabled for user policies.
    ///                    'gpo-policy-disabled' indicates that the GPO is disabled for user  policies.
    ///                    'gpo-policy-computer' indicates that the GPO is enabled for computer policies.
    ///                    'gpo-policy-all-disabled' indicates that the GPO is disabled for both user and Computer policies.
    /// </summary>
    /// <remarks>
    /// Possible values:
    /// <ul>
    /// <li>"gpo-policy-enabled" - Self documenting type,
    /// </li>
    /// <li>"gpo-policy-disabled" - Self documenting type,
    /// </li>
    /// <li>"gpo-policy-computer" - Self documenting type,
    /// </li>
    /// <li>"gpo-policy-all-disabled" - Self documenting type,
    /// </li>
    /// </ul>Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("gpo-status")]
    public string GpoStatus {
        // The value is free text. Match the four listed gpo-policy-* values exactly, including the
        // hyphens.
        get {
            return GpoStatusField;
        }
        set {
            GpoStatusField = value;
        }
    }

    /// <summary>
    /// GPO UUID associated with the policies.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("gpo-uuid")]
    public string GpoUuid {
        get {
            return GpoUuidField;
        }
        set {
            GpoUuidField = value;
        }
    }

    /// <summary>
    /// Type of GPO link.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("link")]
    public string Link {
        get {
            return LinkField;
        }
        set {
            LinkField = value;
        }
    }

    /// <summary>
    /// SCP publications mode.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("registry-hash-publication-mode")]
    public string RegistryHashPublicationMode {
        get {
            return RegistryHashPublicationModeField;
        }
        set {
            RegistryHashPublicationModeField = value;
        }
    }

    /// <summary>
    /// Specifies the publish version number of the SCP which sets the published hash.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("registry-hash-version")]
    public string RegistryHashVersion {
        get {
            return RegistryHashVersionField;
        }
        set {
            RegistryHashVersionField = value;
        }
    }

    /// <summary>
    /// Specifies the registry refresh interval value configured using SCP settings. Type: Number Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("registry-refresh-interval")]
    public long? RegistryRefreshInterval {
        get {
            return RegistryRefreshIntervalField;
        }
        set {
            RegistryRefreshIntervalField = value;
            // Any assignment, null included, sets the matching Specified flag to true. The same
            // holds for every setter in this class that sets a flag.
            RegistryRefreshIntervalSpecified = true;
        }
    }

    /// <summary>
    /// Specifies the registry refresh offset configured using SCP settings. Type: Number Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("registry-refresh-random-offset")]
    public long? RegistryRefreshRandomOffset {
        get {
            return RegistryRefreshRandomOffsetField;
        }
        set {
            RegistryRefreshRandomOffsetField = value;
            RegistryRefreshRandomOffsetSpecified = true;
        }
    }

    /// <summary>
    /// Retention method for the log.  "as_needed" - old events are overwritten. "lt_days" - retain for amount of time. "none" - do not overwrite events.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("security-audit-log-ret-method")]
    public string SecurityAuditLogRetMethod {
        get {
            return SecurityAuditLogRetMethodField;
        }
        set {
            SecurityAuditLogRetMethodField = value;
        }
    }

    /// <summary>
    /// A bit map indicating where audit logon and logoff events should be logged (Success/Failure)
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("security-audit-logon-events")]
    public string SecurityAuditLogonEvents {
        // The Success/Failure bit map is carried as a string and is not decoded here.
        get {
            return SecurityAuditLogonEventsField;
        }
        set {
            SecurityAuditLogonEventsField = value;
        }
    }

    /// <summary>
    /// Maximum size (in KB) of a logfile. Type: Number Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("security-audit-max-log-size")]
    public long? SecurityAuditMaxLogSize {
        get {
            return SecurityAuditMaxLogSizeField;
        }
        set {
            SecurityAuditMaxLogSizeField = value;
            // The size is in KB, so 4096 means a 4 MB log file.
            SecurityAuditMaxLogSizeSpecified = true;
        }
    }

    /// <summary>
    /// Defines the auditing configuration settings for Object Access events.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("security-audit-object-access")]
    public string SecurityAuditObjectAccess {
        get {
            return SecurityAuditObjectAccessField;
        }
        set {
            SecurityAuditObjectAccessField = value;
        }
    }

    /// <summary>
    /// Specifies the file system ACL (file security) configured in a GPO.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlArray("security-file-security")]
    [global::System.Xml.Serialization.XmlArrayItem("gpo-file-security-path")]
    public string[] SecurityFileSecurity {
        get {
            return SecurityFileSecurityField;
        }
        set {
            SecurityFileSecurityField = value;
        }
    }

    /// <summary>
    /// Maximum acceptable time difference between the client and the CIFS Server. Type: Number Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("security-kerberos-clock-skew")]
    public long? SecurityKerberosClockSkew {
        get {
            return SecurityKerberosClockSkewField;
        }
        set {
            SecurityKerberosClockSkewField = value;
            // This follows the same nullable-plus-Specified pattern as the other numeric settings.
            SecurityKerberosClockSkewSpecified = true;
        }
    }

    /// <summary>
    /// Maximum lifetime in times (minutes) for Kerberos user ticket renewal. Type: Number Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("security-kerberos-renewal-age")]
    public long? SecurityKerberosRenewalAge {
        get {
            return SecurityKerberosRenewalAgeField;
        }
        set {
            SecurityKerberosRenewalAgeField = value;
            // The age is in minutes, so 600 means 10 hours.
            SecurityKerberosRenewalAgeSpecified = true;
        }
    }

    /// <summary>
    /// Maximum lifetime in times (minutes) for Kerberos user ticket. Type: Number Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("security-kerberos-ticket-age")]
    public long? SecurityKerberosTicketAge {
        get {
            return SecurityKerberosTicketAgeField;
        }
        set {
            SecurityKerberosTicketAgeField = value;
            // The age is in minutes, so 1440 means one day.
            SecurityKerberosTicketAgeSpecified = true;
        }
    }

    /// <summary>
    /// A comma-separated list of users/groups that will have bypass traverse checking right. Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlArray("security-privilege-rights-change-notify")]
    [global::System.Xml.Serialization.XmlArrayItem("gpo-user-group")]
    public string[] SecurityPrivilegeRightsChangeNotify {
        // Each user or group is written as a separate gpo-user-group element, and this class does
        // no comma joining or splitting.
        get {
            return SecurityPrivilegeRightsChangeNotifyField;
        }
        set {
            SecurityPrivilegeRightsChangeNotifyField = value;
        }
    }

    /// <summary>
    /// A comma-separated list of users/groups that will have security privilege rights. Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlArray("security-privilege-rights-security")]
    [global::System.Xml.Serialization.XmlArrayItem("gpo-user-group")]
    public string[] SecurityPrivilegeRightsSecurity {
        get {
            return SecurityPrivilegeRightsSecurityField;
        }
        set {
            SecurityPrivilegeRightsSecurityField = value;
        }
    }

    /// <summary>
    /// A comma-separated list of users/groups that will have take ownership of files or other objects privilege rights. Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlArray("security-privilege-rights-take-ownership")]
    [global::System.Xml.Serialization.XmlArrayItem("gpo-user-group")]
    public string[] SecurityPrivilegeRightsTakeOwnership {
        get {
            return SecurityPrivilegeRightsTakeOwnershipField;
        }
        set {
            SecurityPrivilegeRightsTakeOwnershipField = value;
        }
    }

    /// <summary>
    /// Specifies if signing is enforced or not for SAM server connections.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("security-registry-signing-required")]
    public bool? SecurityRegistrySigningRequired {
        get {
            return SecurityRegistrySigningRequiredField;
        }
        set {
            SecurityRegistrySigningRequiredField = value;
            // A null here means the value is unknown, which is different from false. The same
            // holds for the other bool? settings in this class.
            SecurityRegistrySigningRequiredSpecified = true;
        }
    }

    /// <summary>
    /// It is a registry key which is not controlled by GPO. Determines if anonymous connections will have default read access to any named pipe or share not explicitly assigned security. Note:  This registry key is version-sensitive and dependent on the configuration setting "restrict_anonymous". If this is set to 2 (legacy default), it overrides values of "restrict_anonymous" of 1 or 0.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("security-restrict-anon-combined-restriction-for-anonymous-user")]
    public string SecurityRestrictAnonCombinedRestrictionForAnonymousUser {
        // This is kept as a string, not a bool. Its meaning depends on restrict_anonymous, and a
        // value of 2 overrides 1 or 0.
        get {
            return SecurityRestrictAnonCombinedRestrictionForAnonymousUserField;
        }
        set {
            SecurityRestrictAnonCombinedRestrictionForAnonymousUserField = value;
        }
    }

    /// <summary>
    /// Access restriction on named pipes or shares that have no defined ACL. Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("security-restrict-anon-no-access")]
    public bool? SecurityRestrictAnonNoAccess {
        get {
            return SecurityRestrictAnonNoAccessField;
        }
        set {
            SecurityRestrictAnonNoAccessField = value;
            SecurityRestrictAnonNoAccessSpecified = true;
        }
    }

    /// <summary>
    /// Access restriction on SAM share. Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("security-restrict-anon-noenum-sam")]
    public bool? SecurityRestrictAnonNoenumSam {
        get {
            return SecurityRestrictAnonNoenumSamField;
        }
        set {
            SecurityRestrictAnonNoenumSamField = value;
            SecurityRestrictAnonNoenumSamSpecified = true;
        }
    }

    /// <summary>
    /// Access restriction on shares for anonymous users. Mode: GLOBAL
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("security-restrict-anon-noenum-sam-share")]
    public bool? SecurityRestrictAnonNoenumSamShare {
        get {
            return SecurityRestrictAnonNoenumSamShareField;
        }
        set {
            SecurityRestrictAnonNoenumSamShareField = value;
            SecurityRestrictAnonNoenumSamShareSpecified = true;
        }
    }

    /// <summary>
    /// Specifies the restricted groups configured in a GPO.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlArray("security-restricted-groups")]
    [global::System.Xml.Serialization.XmlArrayItem("gpo-user-group")]
    public string[] SecurityRestrictedGroups {
        get {
            return SecurityRestrictedGroupsField;
        }
        set {
            SecurityRestrictedGroupsField = value;
        }
    }

    /// <summary>
    /// Specifies the policy version number of the Group Policy object.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("version")]
    public long? Version {
        get {
            return VersionField;
        }
        set {
            VersionField = value;
            // Assigning the version, even null, sets VersionSpecified to true.
            VersionSpecified = true;
        }
    }

    /// <summary>
    /// Specifies the name of the Vserver in which the GPO is applied.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("vserver")]
    public string Vserver {
        get {
            return VserverField;
        }
        set {
            VserverField = value;
        }
    }
}
}
