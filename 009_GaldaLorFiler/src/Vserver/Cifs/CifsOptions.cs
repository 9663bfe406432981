namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;

    /// <summary>
    /// The detailed options for a CIFS server on a Vserver with FlexVol volumes.
    /// </summary>
    [XmlRootAttribute("cifs-options")]
    public partial class CifsOptions : GaldaLor.NaSerializable {
        private long? ClientSessionTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClientSessionTimeoutSpecified;
        private string DefaultUnixGroupField;
        private string DefaultUnixUserField;
        private string FileSystemSectorSizeField;
        private string GuestUnixUserField;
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
        private string IsReadOnlyDeleteEnabledField;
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
        private string ReadGrantsExecuteField;
        private string RestrictAnonymousField;
        private long? ShadowcopyDirDepthField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShadowcopyDirDepthSpecified;
        private int? Smb1MaxBufferSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Smb1MaxBufferSizeSpecified;
        private string VserverField;
        private string[] WinsServersField;
        #region properties
        /// <summary>
        /// Controls the minimum number of seconds the CIFS server tolerates<br />
        /// before deciding that a CIFS client is dead.
        /// </summary>
        [XmlElementAttribute("client-session-timeout")]
        public long? ClientSessionTimeout {
            // Seconds, held as a long. The setter below also marks the value as specified, as
            // every nullable option in this class does.
            get { return this.ClientSessionTimeoutField; }
            set {
                this.ClientSessionTimeoutField = value;
                // Any assignment, null included, sets this flag, and nothing here clears it again.
                // To keep an option out of a request, leave the property unassigned rather than
                // assigning null.
                this.ClientSessionTimeoutSpecified = true;
            }
        }
        
        /// <summary>
        /// The default group, for example, "daemon" or<br />
        /// "root". The value "no_grp" means that there is no default UNIX<br />
        /// group.
        /// </summary>
        [XmlElementAttribute("default-unix-group")]
        public string DefaultUnixGroup {
            // String options carry no Specified flag. A null value leaves the element out, and
            // "no_grp" is the value that says there is no default group.
            get { return this.DefaultUnixGroupField; }
            set { this.DefaultUnixGroupField = value; }
        }
        
        /// <summary>
        /// The default Unix user, for example, "pcuser". The empty<br />
        /// string implies that there is no default UNIX user. This could indicate<br />
        /// that SecD should be used to map a user entering the system using some<br />
        /// network protocol to a local Unix user entity.
        /// </summary>
        [XmlElementAttribute("default-unix-user")]
        public string DefaultUnixUser {
            // Null leaves the element out, while an empty string is written as an empty element.
            // The summary reads that empty value as no default UNIX user, so clearing the user
            // needs "", not null.
            get { return this.DefaultUnixUserField; }
            set { this.DefaultUnixUserField = value; }
        }
        
        /// <summary>
        /// The allocation unit used in the file system. Can be either 512 bytes or 4096 bytes.<br />
        /// The default value of this option is 512. The value 4096 must be used<br />
        /// with special settings and is appropriate only in limited situations.<br />
        /// This value exists to support large database applications that require<br />
        /// a file system sector size of 4096. Using a volume with a file system sector<br />
        /// size of 4096 introduces limitations. Reducing the number for allocation units<br />
        /// successively decreases the amount of wasted space. For more information,<br />
        /// see the Data ONTAP File Access and Protocols Management Guide.
        /// </summary>
        [XmlElementAttribute("file-system-sector-size")]
        public string FileSystemSectorSize {
            // Carried as text, not as a number. "512" or "4096" go out exactly as written, and no
            // check against the two allowed sizes happens here.
            get { return this.FileSystemSectorSizeField; }
            set { this.FileSystemSectorSizeField = value; }
        }
        
        /// <summary>
        /// If authentication fails, then Data ONTAP uses the<br />
        /// supplied value as the access control for the cluster-host connections.
        /// </summary>
        [XmlElementAttribute("guest-unix-user")]
        public string GuestUnixUser {
            // Null omits the element; any other string is sent unchanged.
            get { return this.GuestUnixUserField; }
            set { this.GuestUnixUserField = value; }
        }
        
        /// <summary>
        /// Indicates whether 'admin' users can obtain the UID 0<br />
        /// credentials when connected as AD DOMAIN\Administrator.
        /// </summary>
        [XmlElementAttribute("is-admin-users-mapped-to-root-enabled")]
        public bool? IsAdminUsersMappedToRootEnabled {
            // Nullable so that a response lacking this element reads as null, not as false.
            get { return this.IsAdminUsersMappedToRootEnabledField; }
            set {
                this.IsAdminUsersMappedToRootEnabledField = value;
                // Assigning false also sets the flag, so false is sent explicitly instead of being
                // dropped.
                this.IsAdminUsersMappedToRootEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// If the option is set to "true", the advanced sparse file feature is enabled. <br />When this option is enabled, the filer uses the sslo method to find ranges of zeroes in the file.
        /// </summary>
        [XmlElementAttribute("is-advanced-sparse-file-support-enabled")]
        public bool? IsAdvancedSparseFileSupportEnabled {
            get { return this.IsAdvancedSparseFileSupportEnabledField; }
            set {
                this.IsAdvancedSparseFileSupportEnabledField = value;
                this.IsAdvancedSparseFileSupportEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Clients access all CIFS shares under the DFS root that refers to the filer <br />volume in DFS, if the option is set to "true". <br />This option is "false" by default. When enabled, one can access share paths under <br />the '/vol/share' DFS namespace.
        /// </summary>
        [XmlElementAttribute("is-advertise-dfs-enabled")]
        public bool? IsAdvertiseDfsEnabled {
            // The stated default is false, but assigning false still marks the flag and sends it.
            get { return this.IsAdvertiseDfsEnabledField; }
            set {
                this.IsAdvertiseDfsEnabledField = value;
                this.IsAdvertiseDfsEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Enables Direct Copy Offload support on a filer.
        /// </summary>
        [XmlElementAttribute("is-copy-offload-direct-copy-enabled")]
        public bool? IsCopyOffloadDirectCopyEnabled {
            // Set independently of IsCopyOffloadEnabled; nothing here ties the two flags together.
            get { return this.IsCopyOffloadDirectCopyEnabledField; }
            set {
                this.IsCopyOffloadDirectCopyEnabledField = value;
                this.IsCopyOffloadDirectCopyEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Enables Copy Offload support on a filer.
        /// </summary>
        [XmlElementAttribute("is-copy-offload-enabled")]
        public bool? IsCopyOffloadEnabled {
            // Separate from IsCopyOffloadDirectCopyEnabled, and each has its own Specified flag.
            get { return this.IsCopyOffloadEnabledField; }
            set {
                this.IsCopyOffloadEnabledField = value;
                this.IsCopyOffloadEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Dynamic Access Control (DAC) is a functionality that helps to provide Security<br />
        /// and Dynamic Auditing using additional security attributes. DAC adds attribute (claim)-based<br />
        /// access control to conditional Access Control Entries (ACEs) in discretionary access control<br />
        /// lists (DACLs). DAC also supports corresponding audit control entries. Dynamic auditing is<br />
        /// attribute (claim) based auditing that works on DAC attributes. DAC makes use of the Kerberos<br />
        /// protocol to add claim information when the conditional ACEs are encoded. On the storage<br />
        /// side, claims are validated before evaluating the ACE by using the device information from the<br />
        /// Kerberos ticket. If this option is set to "false", then DAC is disabled on CIFS shares.
        /// </summary>
        [XmlElementAttribute("is-dac-enabled")]
        public bool? IsDacEnabled {
            get { return this.IsDacEnabledField; }
            set {
                this.IsDacEnabledField = value;
                this.IsDacEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// If this option is set to "true", CIFS export policies are in use.
        /// </summary>
        [XmlElementAttribute("is-exportpolicy-enabled")]
        public bool? IsExportpolicyEnabled {
            // Null means the element was absent from a response, not that export policies are off.
            get { return this.IsExportpolicyEnabledField; }
            set {
                this.IsExportpolicyEnabledField = value;
                this.IsExportpolicyEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Indicates whether CIFS provides faked open and close support for directories.
        /// </summary>
        [XmlElementAttribute("is-fake-open-enabled")]
        public bool? IsFakeOpenEnabled {
            get { return this.IsFakeOpenEnabledField; }
            set {
                this.IsFakeOpenEnabledField = value;
                this.IsFakeOpenEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// When the local authentication option is enabled, the storage system<br />
        /// will authenticate users using its local user database. If the option is<br />
        /// set to enable local user authentication, but the local user database does not<br />
        /// contain an entry for a given user, the corresponding authentication request will<br />
        /// always fail for that user.
        /// </summary>
        [XmlElementAttribute("is-local-auth-enabled")]
        public bool? IsLocalAuthEnabled {
            // Separate from IsLocalUsersAndGroupsEnabled; setting one does not set the other.
            get { return this.IsLocalAuthEnabledField; }
            set {
                this.IsLocalAuthEnabledField = value;
                this.IsLocalAuthEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Indicates whether or not security is based on local users and groups.
        /// </summary>
        [XmlElementAttribute("is-local-users-and-groups-enabled")]
        public bool? IsLocalUsersAndGroupsEnabled {
            get { return this.IsLocalUsersAndGroupsEnabledField; }
            set {
                this.IsLocalUsersAndGroupsEnabledField = value;
                this.IsLocalUsersAndGroupsEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// "true" if CIFS is configured to allow clients to remove files<br />
        /// that have delete denied in their access control lists. If set to "false",<br />
        /// the delete permission of the access control list (ACL) will be honored. Default value is "false".
        /// </summary>
        [XmlElementAttribute("is-read-only-delete-enabled")]
        public string IsReadOnlyDeleteEnabled {
            // Unlike the other is- options, this one is a string. Write "true" or "false" as text;
            // any other string is sent unchanged.
            get { return this.IsReadOnlyDeleteEnabledField; }
            set { this.IsReadOnlyDeleteEnabledField = value; }
        }
        
        /// <summary>
        /// Indicates whether the CIFS server is enabled to refer IP address to clients <br />or is required to redirect clients to data LIF. By default, CIFS server refers IP address to clients.
        /// </summary>
        [XmlElementAttribute("is-referral-enabled")]
        public bool? IsReferralEnabled {
            // Null after a read means the element was absent, which is distinct from referral
            // being off.
            get { return this.IsReferralEnabledField; }
            set {
                this.IsReferralEnabledField = value;
                this.IsReferralEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Allows or prohibits the CIFS server to search the 83 style name cache<br />for the short name. The short name 83 style name cache will only be created<br />for those directories that have file or directories automatically generated<br />short names.
        /// </summary>
        [XmlElementAttribute("is-search-short-names-enabled")]
        public bool? IsSearchShortNamesEnabled {
            get { return this.IsSearchShortNamesEnabledField; }
            set {
                this.IsSearchShortNamesEnabledField = value;
                this.IsSearchShortNamesEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Enables or disables support for VSS and remote VSS (shadow copy) protocols for CIFS shares. <br />The shadow copy (VSS/remote VSS) protocol, which typically requires snapshots on the volume<br />of an element in the path in order to be able to retrieve the shadow copy.
        /// </summary>
        [XmlElementAttribute("is-shadowcopy-enabled")]
        public bool? IsShadowcopyEnabled {
            get { return this.IsShadowcopyEnabledField; }
            set {
                this.IsShadowcopyEnabledField = value;
                this.IsShadowcopyEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Whether the CIFS server allows clients to use the SMB 2.0 protocol.<br />In clustered Data ONTAP, the value of the is‑smb2‑enabled and is‑smb3‑enabled fields can differ for each node in the cluster. The value of the field specified in the cifs-get-iter API represents the state for the queried Vserver. For the state of each field on a particular node of the Vserver, query NFS using system-node-api or the Data ONTAP CLI.
        /// </summary>
        [XmlElementAttribute("is-smb2-enabled")]
        public bool? IsSmb2Enabled {
            // SMB2 and SMB3 are independent flags. Per the summary, a read reports the queried
            // Vserver, not each node.
            get { return this.IsSmb2EnabledField; }
            set {
                this.IsSmb2EnabledField = value;
                this.IsSmb2EnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Indicates whether the CIFS server allows clients to use the SMB 3.0 protocol.<br />In clustered Data ONTAP, the value of the is‑smb2‑enabled and is‑smb3‑enabled fields can differ for each node in the cluster. The value of the field specified in the cifs-get-iter API represents the state for the queried Vserver. For the state of each field on a particular node of the Vserver, query NFS using system-node-api or the Data ONTAP CLI.
        /// </summary>
        [XmlElementAttribute("is-smb3-enabled")]
        public bool? IsSmb3Enabled {
            // Set independently of IsSmb2Enabled.
            get { return this.IsSmb3EnabledField; }
            set {
                this.IsSmb3EnabledField = value;
                this.IsSmb3EnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Enables the search of any trusted domains for users that are not in any of <br />the domains the domain controller belongs to.<br />In clustered Data ONTAP releases prior to 8.2.x, the value of the is‑trusted‑domain‑enum‑search‑enabled field can differ for each node in the cluster. The value of the field specified in the cifs-get-iter API represents the state for the queried Vserver. For the state of each field on a particular node of the Vserver, query NFS using system-node-api or the Data ONTAP CLI.
        /// </summary>
        [XmlElementAttribute("is-trusted-domain-enum-search-enabled")]
        public bool? IsTrustedDomainEnumSearchEnabled {
            // Per the summary, a read reports the queried Vserver's state, not each node's.
            get { return this.IsTrustedDomainEnumSearchEnabledField; }
            set {
                this.IsTrustedDomainEnumSearchEnabledField = value;
                this.IsTrustedDomainEnumSearchEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Allows or disallows UNIX extensions to CIFS. This allows the filer to <br />indicate to the CIFS clients that it is able to support the more POSIX compliant <br />semantics that it allows.
        /// </summary>
        [XmlElementAttribute("is-unix-extensions-enabled")]
        public bool? IsUnixExtensionsEnabled {
            get { return this.IsUnixExtensionsEnabledField; }
            set {
                this.IsUnixExtensionsEnabledField = value;
                this.IsUnixExtensionsEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// If this option is "true", then Data ONTAP parses Unix<br />NFSv4 access control lists (ACLs) and maps wire permissions to SMB<br />access permissions.
        /// </summary>
        [XmlElementAttribute("is-unix-nt-acl-enabled")]
        public bool? IsUnixNtAclEnabled {
            get { return this.IsUnixNtAclEnabledField; }
            set {
                this.IsUnixNtAclEnabledField = value;
                this.IsUnixNtAclEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Indicates whether the CIFS server interprets the volume junctions (internal references to<br />other volume move location information) as reparse points. By default, Data<br />ONTAP interprets a directory junction as Microsoft DFS reparse points to perform<br />DFS referrals to clients.
        /// </summary>
        [XmlElementAttribute("is-use-junctions-as-reparse-points-enabled")]
        public bool? IsUseJunctionsAsReparsePointsEnabled {
            // Null after a read means no element was returned, not that junctions are left
            // uninterpreted.
            get { return this.IsUseJunctionsAsReparsePointsEnabledField; }
            set {
                this.IsUseJunctionsAsReparsePointsEnabledField = value;
                this.IsUseJunctionsAsReparsePointsEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Controls the maximum length of a file write packet that includes null data. <br />The default value is 131072.
        /// </summary>
        [XmlElementAttribute("max-file-write-zero-length")]
        public int? MaxFileWriteZeroLength {
            // A byte length as an int; the stated default of 131072 fits with room to spare. Zero
            // is marked and sent like any other value.
            get { return this.MaxFileWriteZeroLengthField; }
            set {
                this.MaxFileWriteZeroLengthField = value;
                this.MaxFileWriteZeroLengthSpecified = true;
            }
        }
        
        /// <summary>
        /// Controls the maximum number of simultaneous operations that the CIFS<br />server will allow from a CIFS client. This limit prevents the CIFS client from<br />denying service to other clients on the storage system or from denying itself service<br />because of an unusually large limit. The client requests this limit from the<br />storage system when creating a CIFS session.
        /// </summary>
        [XmlElementAttribute("max-mpx")]
        public int? MaxMpx {
            // A per-client limit held as an int. The client asks for it when it opens a session,
            // so a change affects only sessions created afterwards.
            get { return this.MaxMpxField; }
            set {
                this.MaxMpxField = value;
                this.MaxMpxSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the maximum number of simultaneous opens that a CIFS client can maintain on the<br />same file per share. The default value is 50.
        /// </summary>
        [XmlElementAttribute("max-opens-same-file-per-tree")]
        public long? MaxOpensSameFilePerTree {
            // A count held as a long; the stated default is 50.
            get { return this.MaxOpensSameFilePerTreeField; }
            set {
                this.MaxOpensSameFilePerTreeField = value;
                this.MaxOpensSameFilePerTreeSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the maximum number of connections on the same share from a<br />user session. The default value is 16.
        /// </summary>
        [XmlElementAttribute("max-same-tree-connect-per-session")]
        public long? MaxSameTreeConnectPerSession {
            // A count held as a long; the stated default is 16.
            get { return this.MaxSameTreeConnectPerSessionField; }
            set {
                this.MaxSameTreeConnectPerSessionField = value;
                this.MaxSameTreeConnectPerSessionSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the maximum number of session set up requests (SMB Session_Setup_AndX requests) that<br />can be accepted for the same user at any one time over a single SMB connection. Zero means unlimited. The default value is 256.
        /// </summary>
        [XmlElementAttribute("max-same-user-sessions-per-connection")]
        public long? MaxSameUserSessionsPerConnection {
            // Zero means unlimited, so assigning 0 lifts the cap rather than leaving the option
            // alone. The flag is set for 0 just as for any other value.
            get { return this.MaxSameUserSessionsPerConnectionField; }
            set {
                this.MaxSameUserSessionsPerConnectionField = value;
                this.MaxSameUserSessionsPerConnectionSpecified = true;
            }
        }
        
        /// <summary>
        /// Maximum number of watches allowed on Server. "0" implies infinite watches.
        /// </summary>
        [XmlElementAttribute("max-watches-set-per-tree")]
        public long? MaxWatchesSetPerTree {
            // "0" means no limit on watches. As with the session limit above, 0 is sent, not
            // skipped.
            get { return this.MaxWatchesSetPerTreeField; }
            set {
                this.MaxWatchesSetPerTreeField = value;
                this.MaxWatchesSetPerTreeSpecified = true;
            }
        }
        
        /// <summary>
        /// Indicates whether a filer's RO NTFS permissions grant execute permissions<br />on filer files, which have .EXE, .BAT, or .COM extensions. The value of this<br />option can be on or off.
        /// </summary>
        [XmlElementAttribute("read-grants-execute")]
        public string ReadGrantsExecute {
            // Text such as "on" or "off", not a bool, and sent as assigned.
            get { return this.ReadGrantsExecuteField; }
            set { this.ReadGrantsExecuteField = value; }
        }
        
        /// <summary>
        /// Determines the level of restrictions on an anonymous user. For example, whether or not to<br />allow enumeration of the list of SMB shares.
        /// </summary>
        [XmlElementAttribute("restrict-anonymous")]
        public string RestrictAnonymous {
            // The restriction level is text and goes out unchanged.
            get { return this.RestrictAnonymousField; }
            set { this.RestrictAnonymousField = value; }
        }
        
        /// <summary>
        /// Specifies how many directory levels from the directory of the file opened by a fat client<br />will be searched for the shadow copies data.Note:This option value should be in the range of (1-10) only and is also applicable for remote shadow copy protocol.
        /// </summary>
        [XmlElementAttribute("shadowcopy-dir-depth")]
        public long? ShadowcopyDirDepth {
            // No range check happens here. Values outside 1 to 10 are stored and sent as assigned.
            get { return this.ShadowcopyDirDepthField; }
            set {
                this.ShadowcopyDirDepthField = value;
                this.ShadowcopyDirDepthSpecified = true;
            }
        }
        
        /// <summary>
        /// Controls the maximum size in bytes of the read and write buffers that<br />SMB1 (CIFS) uses to communicate with its clients.
        /// </summary>
        [XmlElementAttribute("smb1-max-buffer-size")]
        public int? Smb1MaxBufferSize {
            // Bytes, held as an int and applying to SMB1 only.
            get { return this.Smb1MaxBufferSizeField; }
            set {
                this.Smb1MaxBufferSizeField = value;
                this.Smb1MaxBufferSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// Name of the Vserver.
        /// </summary>
        [XmlElementAttribute("vserver")]
        public string Vserver {
            // Null leaves the element out.
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
        
        /// <summary>
        /// The list of IP addresses used for primary and secondary WINS servers.
        /// </summary>
        [XmlArrayAttribute("wins-servers")]
        [XmlArrayItemAttribute("inet-address")]
        public string[] WinsServers {
            // Serialized as a wins-servers element holding one inet-address per entry, in array
            // order. Null leaves the wrapper out, and an empty array writes an empty wrapper.
            get { return this.WinsServersField; }
            set { this.WinsServersField = value; }
        }
        #endregion properties
    }
}
