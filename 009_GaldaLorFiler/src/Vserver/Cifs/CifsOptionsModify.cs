using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs {
    /// <summary>
    ///
    /// The CIFS server has global configuration settings that apply
/// to the operation of the entire server.
/// The <code>cifs-options-modify</code> API modifies the global
/// CIFS options for a vserver.
/// You can use the <code>cifs-options-get</code> API to view CIFS
/// options that are applicable to the entire server.
/// The API takes as input:
/// <UL>
/// <LI> the UUID of the vserver </LI>
/// <LI> some options  </LI>
/// </UL>
/// </summary>
[XmlRoot("cifs-options-modify")]
    public partial class CifsOptionsModify : NaApi<CifsOptionsModifyResult> {
        private long? ClientSessionTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClientSessionTimeoutSpecified;
        private bool? IsAdminUsersMappedToRootEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdminUsersMappedToRootEnabledSpecified;
        private bool? IsAdvancedSparseFileSupportEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdvancedSparseFileSupportEnabledSpecified;
        private bool? IsAdvertiseDfsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdvertiseDfsEnabledSpecified;
        private bool? IsCopyOffloadDirectCopyEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCopyOffloadDirectCopyEnabledSpecified;
        private bool? IsCopyOffloadEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCopyOffloadEnabledSpecified;
        private bool? IsDacEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDacEnabledSpecified;
        private bool? IsExportpolicyEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsExportpolicyEnabledSpecified;
        private bool? IsFakeOpenEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsFakeOpenEnabledSpecified;
        private bool? IsLocalAuthEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLocalAuthEnabledSpecified;
        private bool? IsLocalUsersAndGroupsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLocalUsersAndGroupsEnabledSpecified;
        private bool? IsReferralEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReferralEnabledSpecified;
        private bool? IsSearchShortNamesEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSearchShortNamesEnabledSpecified;
        private bool? IsShadowcopyEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsShadowcopyEnabledSpecified;
        private bool? IsSmb2EnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSmb2EnabledSpecified;
        private bool? IsSmb3EnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSmb3EnabledSpecified;
        private bool? IsTrustedDomainEnumSearchEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsTrustedDomainEnumSearchEnabledSpecified;
        private bool? IsUnixExtensionsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUnixExtensionsEnabledSpecified;
        private bool? IsUnixNtAclEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUnixNtAclEnabledSpecified;
        private bool? IsUseJunctionsAsReparsePointsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUseJunctionsAsReparsePointsEnabledSpecified;
        private int? MaxFileWriteZeroLengthField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFileWriteZeroLengthSpecified;
        private int? MaxMpxField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxMpxSpecified;
        private long? MaxOpensSameFilePerTreeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxOpensSameFilePerTreeSpecified;
        private long? MaxSameTreeConnectPerSessionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxSameTreeConnectPerSessionSpecified;
        private long? MaxSameUserSessionsPerConnectionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxSameUserSessionsPerConnectionSpecified;
        private long? MaxWatchesSetPerTreeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxWatchesSetPerTreeSpecified;
        private long? ShadowcopyDirDepthField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShadowcopyDirDepthSpecified;
        private int? Smb1MaxBufferSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Smb1MaxBufferSizeSpecified;
    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate how long client sessions can be in-active before they are disconnected.

    /// </summary>
        [XmlElement("client-session-timeout")]
        public long? ClientSessionTimeout {
            // Reading returns the stored value and leaves ClientSessionTimeoutSpecified alone, so
            // inspecting the property never adds the element to the request.
            get {
                return this.ClientSessionTimeoutField;
            }
            set {
                this.ClientSessionTimeoutField = value;
                // XmlSerializer writes client-session-timeout only while
                // ClientSessionTimeoutSpecified is true, so every assignment raises it. Without
                // this line a value set here would be left out of the request. Assigning null
                // raises it too.
                this.ClientSessionTimeoutSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate default UNIX group for users with no UNIX group.

    /// </summary>
        [XmlElement("default-unix-group")]
        public string DefaultUnixGroup { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate default UNIX user for users with no UNIX user.

    /// </summary>
        [XmlElement("default-unix-user")]
        public string DefaultUnixUser { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate specify 512 byte or 4096 byte file system sector size.

    /// </summary>
        [XmlElement("file-system-sector-size")]
        public string FileSystemSectorSize { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate Name or UUID of the CIFS gues user.

    /// </summary>
        [XmlElement("guest-unix-user")]
        public string GuestUnixUser { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if this option is enabled, windows admin users are mapped to root.

    /// </summary>
        [XmlElement("is-admin-users-mapped-to-root-enabled")]
        public bool? IsAdminUsersMappedToRootEnabled {
            get {
                return this.IsAdminUsersMappedToRootEnabledField;
            }
            set {
                this.IsAdminUsersMappedToRootEnabledField = value;
                // As with every flagged option here, false counts as a value. Setting false raises
                // the flag and sends an explicit false, which is not the same request as leaving
                // the option unassigned.
                this.IsAdminUsersMappedToRootEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if this option is enabled, SIS compatible advanced sparse file support is enabled.

    /// </summary>
        [XmlElement("is-advanced-sparse-file-support-enabled")]
        public bool? IsAdvancedSparseFileSupportEnabled {
            get {
                return this.IsAdvancedSparseFileSupportEnabledField;
            }
            set {
                this.IsAdvancedSparseFileSupportEnabledField = value;
                // Each assignment raises the flag and no setter in this class lowers it. Once
                // assigned, the option stays in every later serialization of this object.
                this.IsAdvancedSparseFileSupportEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if this option is enabled, DFS is advertised by the CIFS server.

    /// </summary>
        [XmlElement("is-advertise-dfs-enabled")]
        public bool? IsAdvertiseDfsEnabled {
            get {
                return this.IsAdvertiseDfsEnabledField;
            }
            set {
                this.IsAdvertiseDfsEnabledField = value;
                // Assign this only when DFS advertising should change. Any assignment, even one
                // that repeats the current server value, puts the element in the request.
                this.IsAdvertiseDfsEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if cifs copy-offload direct copy is enabled.

    /// </summary>
        [XmlElement("is-copy-offload-direct-copy-enabled")]
        public bool? IsCopyOffloadDirectCopyEnabled {
            get {
                return this.IsCopyOffloadDirectCopyEnabledField;
            }
            set {
                this.IsCopyOffloadDirectCopyEnabledField = value;
                // IsCopyOffloadDirectCopyEnabled and IsCopyOffloadEnabled have separate flags, so
                // setting one sends only that element. The other is left out unless it is also
                // assigned.
                this.IsCopyOffloadDirectCopyEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if cifs copy-offload option is enabled.

    /// </summary>
        [XmlElement("is-copy-offload-enabled")]
        public bool? IsCopyOffloadEnabled {
            get {
                return this.IsCopyOffloadEnabledField;
            }
            set {
                this.IsCopyOffloadEnabledField = value;
                // This is independent of the direct-copy flag above. Nothing in this class
                // enforces any relation between the two copy-offload settings.
                this.IsCopyOffloadEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if this option is enabled, file and directory ACLs are stored in Dynamic ACL format. If it is disabled then file and directory ACLs are stored in Window format.

    /// </summary>
        [XmlElement("is-dac-enabled")]
        public bool? IsDacEnabled {
            get {
                return this.IsDacEnabledField;
            }
            set {
                this.IsDacEnabledField = value;
                // Raising this flag sends is-dac-enabled. Per the description above, an explicit
                // false selects Windows-format ACL storage, so assigning false is a setting in its
                // own right.
                this.IsDacEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// indicate if this option is enabled, NFS export policy feature is enabled.

    /// </summary>
        [XmlElement("is-exportpolicy-enabled")]
        public bool? IsExportpolicyEnabled {
            get {
                return this.IsExportpolicyEnabledField;
            }
            set {
                this.IsExportpolicyEnabledField = value;
                // The flag must keep the exact property name plus Specified for XmlSerializer to
                // pair them. Renaming one without the other makes the element ignore the flag.
                this.IsExportpolicyEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if fake oplock behavior is enabled. If it is enabled then a deny mode open containing a batch oplock will not be failed as required.

    /// </summary>
        [XmlElement("is-fake-open-enabled")]
        public bool? IsFakeOpenEnabled {
            get {
                return this.IsFakeOpenEnabledField;
            }
            set {
                this.IsFakeOpenEnabledField = value;
                this.IsFakeOpenEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if local authentication is enabled.

    /// </summary>
        [XmlElement("is-local-auth-enabled")]
        public bool? IsLocalAuthEnabled {
            get {
                return this.IsLocalAuthEnabledField;
            }
            set {
                this.IsLocalAuthEnabledField = value;
                this.IsLocalAuthEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// indicate if this option is enabled, lookediup user and group are enabled

    /// </summary>
        [XmlElement("is-local-users-and-groups-enabled")]
        public bool? IsLocalUsersAndGroupsEnabled {
            get {
                return this.IsLocalUsersAndGroupsEnabledField;
            }
            set {
                this.IsLocalUsersAndGroupsEnabledField = value;
                this.IsLocalUsersAndGroupsEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate Read-Only ACLs grant DELETE permissions.

    /// </summary>
        [XmlElement("is-read-only-delete-enabled")]
        public string IsReadOnlyDeleteEnabled { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate CIFS will issue referrals for DFS lookups.

    /// </summary>
        [XmlElement("is-referral-enabled")]
        public bool? IsReferralEnabled {
            get {
                return this.IsReferralEnabledField;
            }
            set {
                this.IsReferralEnabledField = value;
                // Referral and DFS-advertising settings are separate elements. Setting one never
                // sends the other.
                this.IsReferralEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate Whether the CIFS vserver performs search for short (8.3) names.

    /// </summary>
        [XmlElement("is-search-short-names-enabled")]
        public bool? IsSearchShortNamesEnabled {
            get {
                return this.IsSearchShortNamesEnabledField;
            }
            set {
                this.IsSearchShortNamesEnabledField = value;
                // The 8.3 form refers to short names of at most eight characters plus a
                // three-character extension.
                this.IsSearchShortNamesEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// Indicate whether the vserver has shadow copy enabled.

    /// </summary>
        [XmlElement("is-shadowcopy-enabled")]
        public bool? IsShadowcopyEnabled {
            get {
                return this.IsShadowcopyEnabledField;
            }
            set {
                this.IsShadowcopyEnabledField = value;
                this.IsShadowcopyEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if this option is enabled, use SMB version 2 protocol.

    /// </summary>
        [XmlElement("is-smb2-enabled")]
        public bool? IsSmb2Enabled {
            get {
                return this.IsSmb2EnabledField;
            }
            set {
                this.IsSmb2EnabledField = value;
                // SMB2 and SMB3 are separate elements with separate flags. Setting IsSmb3Enabled
                // does not send is-smb2-enabled.
                this.IsSmb2EnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if SMB version 3 protocol is enabled.

    /// </summary>
        [XmlElement("is-smb3-enabled")]
        public bool? IsSmb3Enabled {
            get {
                return this.IsSmb3EnabledField;
            }
            set {
                this.IsSmb3EnabledField = value;
                this.IsSmb3EnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if this option is enabled, CIFS will search for join-able domains when doing DFS link search. The domains are searched in the order specified in the domain search order.

    /// </summary>
        [XmlElement("is-trusted-domain-enum-search-enabled")]
        public bool? IsTrustedDomainEnumSearchEnabled {
            get {
                return this.IsTrustedDomainEnumSearchEnabledField;
            }
            set {
                this.IsTrustedDomainEnumSearchEnabledField = value;
                this.IsTrustedDomainEnumSearchEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if this option is enabled, CIFS Unix Extensions support is enabled.

    /// </summary>
        [XmlElement("is-unix-extensions-enabled")]
        public bool? IsUnixExtensionsEnabled {
            get {
                return this.IsUnixExtensionsEnabledField;
            }
            set {
                this.IsUnixExtensionsEnabledField = value;
                // Unix extensions and Unix NT ACL support are separate options with separate
                // flags, and each is sent on its own.
                this.IsUnixExtensionsEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if this option is enabled, support for UNIX NTFS ACLs is enabled. This also enables support for CIFS security on NFS files. CIFS security includes both UNIX NTFS ACLs and NT file ACLs.

    /// </summary>
        [XmlElement("is-unix-nt-acl-enabled")]
        public bool? IsUnixNtAclEnabled {
            get {
                return this.IsUnixNtAclEnabledField;
            }
            set {
                this.IsUnixNtAclEnabledField = value;
                this.IsUnixNtAclEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if this option is enabled, junctions are reported as reparse points.

    /// </summary>
        [XmlElement("is-use-junctions-as-reparse-points-enabled")]
        public bool? IsUseJunctionsAsReparsePointsEnabled {
            get {
                return this.IsUseJunctionsAsReparsePointsEnabledField;
            }
            set {
                this.IsUseJunctionsAsReparsePointsEnabledField = value;
                // Changing how junctions are reported needs only this element. Other options in
                // the request stay out unless each one was assigned.
                this.IsUseJunctionsAsReparsePointsEnabledSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate max file write zero length.

    /// </summary>
        [XmlElement("max-file-write-zero-length")]
        public int? MaxFileWriteZeroLength {
            get {
                return this.MaxFileWriteZeroLengthField;
            }
            set {
                this.MaxFileWriteZeroLengthField = value;
                // This is int?, so the largest value it can carry is 2,147,483,647. The long-typed
                // limits further down go up to 9,223,372,036,854,775,807.
                this.MaxFileWriteZeroLengthSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// Indicates the max pending requests the CIFS
/// server supports.

    /// </summary>
        [XmlElement("max-mpx")]
        public int? MaxMpx {
            get {
                return this.MaxMpxField;
            }
            set {
                this.MaxMpxField = value;
                // This is also int?. Zero is still a value and is sent once assigned, because the
                // flag ignores what was stored.
                this.MaxMpxSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// the maximum number of opens on the same file within the same tree.

    /// </summary>
        [XmlElement("max-opens-same-file-per-tree")]
        public long? MaxOpensSameFilePerTree {
            get {
                return this.MaxOpensSameFilePerTreeField;
            }
            set {
                this.MaxOpensSameFilePerTreeField = value;
                // This is long? with a Specified flag. The same-tree, same-session and watch
                // limits below follow the same rule, so each must be assigned on its own to be
                // sent.
                this.MaxOpensSameFilePerTreeSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// the maximum number of times the same user can be connected to the same tree.

    /// </summary>
        [XmlElement("max-same-tree-connect-per-session")]
        public long? MaxSameTreeConnectPerSession {
            get {
                return this.MaxSameTreeConnectPerSessionField;
            }
            set {
                this.MaxSameTreeConnectPerSessionField = value;
                this.MaxSameTreeConnectPerSessionSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// the maximum number of authenticated sessions the same user can have on the same connection.

    /// </summary>
        [XmlElement("max-same-user-sessions-per-connection")]
        public long? MaxSameUserSessionsPerConnection {
            get {
                return this.MaxSameUserSessionsPerConnectionField;
            }
            set {
                this.MaxSameUserSessionsPerConnectionField = value;
                // The setter checks nothing, so 0 or negative numbers are passed through
                // unchanged.
                this.MaxSameUserSessionsPerConnectionSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// the maximum number of watches that can be outstanding on a directory.

    /// </summary>
        [XmlElement("max-watches-set-per-tree")]
        public long? MaxWatchesSetPerTree {
            get {
                return this.MaxWatchesSetPerTreeField;
            }
            set {
                this.MaxWatchesSetPerTreeField = value;
                this.MaxWatchesSetPerTreeSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate Read-Only ACLs grant EXECUTE permissions.

    /// </summary>
        [XmlElement("read-grants-execute")]
        public string ReadGrantsExecute { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate if this option is enabled, anonymous users are restricted from viewing certain shares and enumerating the names of certain shares. The names of shares that do not allow access to anonymous users will be visible to authenticated users only. In addition, anonymous users will be denied the right to list user names.

    /// </summary>
        [XmlElement("restrict-anonymous")]
        public string RestrictAnonymous { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// use for indicate How deep can shadowcopy API directory sevices needs to be traversed for volume shadow copy service(VSS)
    /// clients.

    /// </summary>
        [XmlElement("shadowcopy-dir-depth")]
        public long? ShadowcopyDirDepth {
            get {
                return this.ShadowcopyDirDepthField;
            }
            set {
                this.ShadowcopyDirDepthField = value;
                // ShadowcopyDirDepth is sent only after an assignment raises this flag. A depth of
                // 0 is sent as 0, not treated as unset.
                this.ShadowcopyDirDepthSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate SMB1.0 receive buffer size

    /// </summary>
        [XmlElement("smb1-max-buffer-size")]
        public int? Smb1MaxBufferSize {
            get {
                return this.Smb1MaxBufferSizeField;
            }
            set {
                this.Smb1MaxBufferSizeField = value;
                // This is int? like MaxMpx. The field holds whatever is assigned, and no range or
                // size check is made here.
                this.Smb1MaxBufferSizeSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// use for indicate List of IP addresses of WINS servers that are preferred over all other WINS servers configured on a GaldaLor filer for load sharing and redundancy.

    /// </summary>
        [XmlArray("wins-servers")]   [XmlArrayItem("inet-address")]
        public string[] WinsServers { get; set; }

    }

    /// <summary>
    /// Result for the <see cref="CifsOptionsModify"/> API.
/// </summary>
/// <seealso cref="CifsOptionsModify"/>
    [XmlRoot("results")]
    public class CifsOptionsModifyResult : ApiResult {
    }
}
