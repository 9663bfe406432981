using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.Nfs
{
    /// <summary>
    /// NfsInfo
    /// Information about a Vserver's NFS settings.
    /// </summary>
    [XmlRootAttribute("nfs-info")]
    public partial class NfsInfo : NaSerializable
    {
        private Boolean? AuthSysExtendedGroupsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AuthSysExtendedGroupsSpecified;
        private int? CachedCredNegativeTtlField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CachedCredNegativeTtlSpecified;
        private int? CachedCredPositiveTtlField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CachedCredPositiveTtlSpecified;
        private int? CachedTransientErrTtlField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CachedTransientErrTtlSpecified;
        private string ChownModeField;
        private string DefaultWindowsGroupField;
        private string DefaultWindowsUserField;
        private Boolean? EnableEjukeboxField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableEjukeboxSpecified;
        private int? ExtendedGroupsLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExtendedGroupsLimitSpecified;
        private Boolean? IgnoreNtAclForRootField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreNtAclForRootSpecified;
        private Boolean? IsMountRootonlyEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMountRootonlyEnabledSpecified;
        private Boolean? IsNetgroupDnsDomainSearchField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNetgroupDnsDomainSearchSpecified;
        private Boolean? IsNfsAccessEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsAccessEnabledSpecified;
        private Boolean? IsNfsRootonlyEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsRootonlyEnabledSpecified;
        private Boolean? IsNfsv2EnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv2EnabledSpecified;
        private Boolean? IsNfsv3ConnectionDropEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv3ConnectionDropEnabledSpecified;
        private Boolean? IsNfsv3EnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv3EnabledSpecified;
        private Boolean? IsNfsv3FsidChangeEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv3FsidChangeEnabledSpecified;
        private Boolean? IsNfsv4FsidChangeEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv4FsidChangeEnabledSpecified;
        private Boolean? IsNfsv4NumericIdsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv4NumericIdsEnabledSpecified;
        private Boolean? IsNfsv40AclEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40AclEnabledSpecified;
        private Boolean? IsNfsv40EnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40EnabledSpecified;
        private Boolean? IsNfsv40MigrationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40MigrationEnabledSpecified;
        private Boolean? IsNfsv40ReadDelegationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40ReadDelegationEnabledSpecified;
        private Boolean? IsNfsv40ReferralsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40ReferralsEnabledSpecified;
        private Boolean? IsNfsv40ReqOpenConfirmEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40ReqOpenConfirmEnabledSpecified;
        private Boolean? IsNfsv40WriteDelegationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40WriteDelegationEnabledSpecified;
        private Boolean? IsNfsv41AclEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41AclEnabledSpecified;
        private Boolean? IsNfsv41AclPreserveEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41AclPreserveEnabledSpecified;
        private Boolean? IsNfsv41EnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41EnabledSpecified;
        private Boolean? IsNfsv41MigrationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41MigrationEnabledSpecified;
        private Boolean? IsNfsv41PnfsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41PnfsEnabledSpecified;
        private Boolean? IsNfsv41ReadDelegationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41ReadDelegationEnabledSpecified;
        private Boolean? IsNfsv41ReferralsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41ReferralsEnabledSpecified;
        private Boolean? IsNfsv41StateProtectionEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41StateProtectionEnabledSpecified;
        private Boolean? IsNfsv41WriteDelegationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41WriteDelegationEnabledSpecified;
        private Boolean? IsQtreeExportEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsQtreeExportEnabledSpecified;
        private Boolean? IsV3MsDosClientEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsV3MsDosClientEnabledSpecified;
        private Boolean? IsValidateQtreeExportEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsValidateQtreeExportEnabledSpecified;
        private Boolean? IsVstorageEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVstorageEnabledSpecified;
        private Boolean? MapUnknownUidToDefaultWindowsUserField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MapUnknownUidToDefaultWindowsUserSpecified;
        private int? MountdPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MountdPortSpecified;
        private string NameServiceLookupProtocolField;
        private Boolean? NetgroupTrustAnyNsSwitchNoMatchField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NetgroupTrustAnyNsSwitchNoMatchSpecified;
        private int? Nfsv4AclMaxAcesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4AclMaxAcesSpecified;
        private long? Nfsv4GraceSecondsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4GraceSecondsSpecified;
        private string Nfsv4IdDomainField;
        private long? Nfsv4LeaseSecondsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4LeaseSecondsSpecified;
        private string Nfsv41ImplementationIdDomainField;
        private string Nfsv41ImplementationIdNameField;
        private int Nfsv41ImplementationIdTimeField;
        private int? Nfsv4xSessionNumSlotsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4xSessionNumSlotsSpecified;
        private int? Nfsv4xSessionSlotReplyCacheSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4xSessionSlotReplyCacheSizeSpecified;
        private int? NlmPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NlmPortSpecified;
        private int? NsmPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NsmPortSpecified;
        private Boolean? NtaclDisplayPermissivePermsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NtaclDisplayPermissivePermsSpecified;
        private string NtfsUnixSecurityOpsField;
        private string[] PermittedEncTypesField;
        private long? RpcsecCtxHighField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpcsecCtxHighSpecified;
        private long? RpcsecCtxIdleField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpcsecCtxIdleSpecified;
        private int? RquotadPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RquotadPortSpecified;
        private Boolean? ShowmountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShowmountSpecified;
        private int? ShowmountTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShowmountTimestampSpecified;
        private Boolean? SkipRootOwnerWritePermCheckField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SkipRootOwnerWritePermCheckSpecified;
        private string VserverField;
        /// <summary>
        /// Constructors for NfsInfo
        /// </summary>
        public NfsInfo()
        {
        }

        /// <summary>
        /// element: auth-sys-extended-groups
        /// Use auth-sys-extended-groups to specify whether to use RPC auth-sys with extended GIDs. Specifying false is the default existing behavior, in which RPC auth-sys cannot convey more than 16 GIDs. Specifying true enables RPC auth-sys to have eight byte ids in the protocol. It only works for internal Data ONTAP LDAP and NIS, but does not require an LDAP and NIS support change for this behavior to function. However, clients must be able to support the auth-sys with extended groups in their stack.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("auth-sys-extended-groups")]
        public Boolean? AuthSysExtendedGroups
        {
            get { return AuthSysExtendedGroupsField; }
            // Assigning sets AuthSysExtendedGroupsSpecified too, even for null, and no setter in
            // this class clears a Specified flag. Every Boolean? and nullable number below follows
            // the same pattern.
            set { AuthSysExtendedGroupsField = value; AuthSysExtendedGroupsSpecified = true; }
        }

        /// <summary>
        /// element: cached-cred-negative-ttl
        /// Use cached-cred-negative-ttl to specify the amount of time in hours that negative credentials are cache. The valid range is 1 to 168 hours (7 days) inclusive. The default is 2 hours. Credentials are the user/host authorization and authentication information for NFS.
        /// type: int
        /// </summary>
        [XmlElementAttribute("cached-cred-negative-ttl")]
        public int? CachedCredNegativeTtl
        {
            // The value is in hours, from 1 to 168, where 168 = 7 × 24. The setter does no range
            // check, so a value like 0 or 200 reaches the server as given.
            get { return CachedCredNegativeTtlField; }
            set { CachedCredNegativeTtlField = value; CachedCredNegativeTtlSpecified = true; }
        }

        /// <summary>
        /// element: cached-cred-positive-ttl
        /// Use cached-cred-positive-ttl to specify the amount of time in hours that positive credentials are cached. The valid range is 1 to 168 hours (7 days) inclusive. The default is 24 hours. Credentials are the user/host authorization and authentication information for NFS.
        /// type: int
        /// </summary>
        [XmlElementAttribute("cached-cred-positive-ttl")]
        public int? CachedCredPositiveTtl
        {
            // Same 1 to 168 hour range as the negative TTL. The default of 24 hours is one day,
            // twelve times the negative default of 2.
            get { return CachedCredPositiveTtlField; }
            set { CachedCredPositiveTtlField = value; CachedCredPositiveTtlSpecified = true; }
        }

        /// <summary>
        /// element: cached-transient-err-ttl
        /// Use cached-transient-err-ttl to specify the amount of time in seconds that transient errors are valid. The valid range is 10 to 3600 seconds (one minute) inclusive. The default is 120 seconds. Transient errors are usually network congestion type errors that effect authentication services transitorily for NFS.
        /// type: int
        /// </summary>
        [XmlElementAttribute("cached-transient-err-ttl")]
        public int? CachedTransientErrTtl
        {
            // The value is in seconds, from 10 to 3600. 3600 s is 60 minutes, and the default of
            // 120 s is two minutes. Nothing here checks the range.
            get { return CachedTransientErrTtlField; }
            set { CachedTransientErrTtlField = value; CachedTransientErrTtlSpecified = true; }
        }

        /// <summary>
        /// element: chown-mode
        /// With NTFS and Mixed security styles, use chown-mode to specify whether file ownership can be changed only with Windows  "change ownership" privileges, or with file WRITE permission as well. Possible values are:
        /// * restricted - Only users with Windows "change ownership" privileges can change file ownership. This is the default.
        /// * use_file_perms - Users who have either Windows "change ownership" privileges or file WRITE permission can change file ownership.
        ///
        /// type: ChownMode
        /// </summary>
        [XmlElementAttribute("chown-mode")]
        public string ChownMode
        {
            // A plain string for the ChownMode type. The value must be spelled exactly
            // "restricted" or "use_file_perms", with an underscore, since nothing here checks it.
            get { return ChownModeField; }
            set { ChownModeField = value; }
        }

        /// <summary>
        /// element: default-windows-group
        /// With NFS security and UNIX security style, use default-windows-group to specify the fully qualified NT domain name to be used to lookup the groups.dat file to find the Windows identity for a UNIX group when there is no explicit identity-to-name mapping available in the username-map. Setting the option to an empty string("") disables its use. The default is the empty string("").
        /// type: string
        /// </summary>
        [XmlElementAttribute("default-windows-group")]
        public string DefaultWindowsGroup
        {
            // Null leaves the element out, while "" writes an empty element, so the two reach the
            // server differently.
            get { return DefaultWindowsGroupField; }
            set { DefaultWindowsGroupField = value; }
        }

        /// <summary>
        /// element: default-windows-user
        /// With NFS security and UNIX security style, use default-windows-user to specify the fully qualified NT domain name of a Windows user to be used when mapping a UNIX user to Windows identity and when mapping a Windows identity to a UNIX connection, and in the absence of an explicit user mapping, as well as determining ownership and determining share access for UNIX security style. Setting the option to an empty string("") disables its use. The default is the empty string("").
        /// type: string
        /// </summary>
        [XmlElementAttribute("default-windows-user")]
        public string DefaultWindowsUser
        {
            // Same null versus empty-string difference as DefaultWindowsGroup.
            // MapUnknownUidToDefaultWindowsUser maps unknown UIDs to the user named here.
            get { return DefaultWindowsUserField; }
            set { DefaultWindowsUserField = value; }
        }

        /// <summary>
        /// element: enable-ejukebox
        /// Use enable-ejukebox to specify whether the EJUKEBOX error message is returned by an NFS server that implements virtualized storage or that has en-masse migration enabled.
        /// If this option is set to true, the nfs server sends an EJUKEBOX error message. If this option is set to false, the nfs server sends an NFS3ERR_DELAY error message.
        /// The default is true.
        /// The option does not affect clients that do not understand the EJUKEBOX error message. For those clients, an alternative error message (NFS3ERR_DELAY or NFS4ERR_DELAY) is sent.
        ///
        /// type: bool
        /// </summary>
        [XmlElementAttribute("enable-ejukebox")]
        public Boolean? EnableEjukebox
        {
            get { return EnableEjukeboxField; }
            // Clients that do not understand EJUKEBOX get a DELAY error whichever value is set.
            set { EnableEjukeboxField = value; EnableEjukeboxSpecified = true; }
        }

        /// <summary>
        /// element: extended-groups-limit
        /// When file permissions are the NFS security style, a user authenticated through Windows and UID is mapped with extended groups lookup. The extended groups limit is used to limit the number of groups for a user to comply with Windows and to avoid group lookup timeut. Use extended-groups-limit to specify the limit for extended-group lookups. If the user belongs to more extended groups than the limit, Data ONTAP uses the first n (the limit) groups as returned by the LDAP or NIS server. The valid range is 32 to 1000, with the default being 32.
        /// type: int
        /// </summary>
        [XmlElementAttribute("extended-groups-limit")]
        public int? ExtendedGroupsLimit
        {
            // For example, with the limit at 32 and a user in 50 extended groups, only the first
            // 32 groups returned by LDAP or NIS are used. The 32 to 1000 range is not checked
            // here.
            get { return ExtendedGroupsLimitField; }
            set { ExtendedGroupsLimitField = value; ExtendedGroupsLimitSpecified = true; }
        }

        /// <summary>
        /// element: ignore-nt-acl-for-root
        /// With NTFS and mixed security styles, use ignore-nt-acl-for-root to specify if the NTFS ACL on a file should be ignored for "root" accessing the file over NFS.
        /// When this option is true, root will only perform checks based on POSIX mode bits on an NTFS-only file and the access behavior of root will be same even if the NTFS ACLs changes.
        /// When this option is false, root's permission over NFS on an NTFS-only file will depend upon the NTFS ACL on that file.
        /// This option is false by default.
        ///
        /// type: bool
        /// </summary>
        [XmlElementAttribute("ignore-nt-acl-for-root")]
        public Boolean? IgnoreNtAclForRoot
        {
            get { return IgnoreNtAclForRootField; }
            // This applies only to NTFS-only files under NTFS or mixed security style.
            set { IgnoreNtAclForRootField = value; IgnoreNtAclForRootSpecified = true; }
        }

        /// <summary>
        /// element: is-mount-rootonly-enabled
        /// This field is used to specify whether the mount requests are accepted only from the reserved ports. If this variable is set to true, any mount request from non-reserved port will be rejected.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-mount-rootonly-enabled")]
        public Boolean? IsMountRootonlyEnabled
        {
            // This covers mount requests only. IsNfsRootonlyEnabled is the matching switch for NFS
            // requests themselves.
            get { return IsMountRootonlyEnabledField; }
            set { IsMountRootonlyEnabledField = value; IsMountRootonlyEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-netgroup-dns-domain-search
        /// This field is used to specify whether the client host name should be appended with netgroups domain name to search the client name in the netgroup. For example, if this property is set to true, the client computer's configuration information will be prompted for the netgroup domain name when NFS mounting. If the mount fails, every fully-qualified host name in the DNS search path will be tried.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-netgroup-dns-domain-search")]
        public Boolean? IsNetgroupDnsDomainSearch
        {
            get { return IsNetgroupDnsDomainSearchField; }
            set { IsNetgroupDnsDomainSearchField = value; IsNetgroupDnsDomainSearchSpecified = true; }
        }

        /// <summary>
        /// element: is-nfs-access-enabled
        /// This field is used to specify whether NFS is enabled or not on the Vserver. If this variable is set to true, NFS is enabled on the Vserver.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfs-access-enabled")]
        public Boolean? IsNfsAccessEnabled
        {
            get { return IsNfsAccessEnabledField; }
            set { IsNfsAccessEnabledField = value; IsNfsAccessEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfs-rootonly-enabled
        /// This field is used to specify whether NFS requests are accepted only from the reserved ports. If this variable is set to true, any NFS request from non-reserved port will be rejected.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfs-rootonly-enabled")]
        public Boolean? IsNfsRootonlyEnabled
        {
            // This covers NFS requests. Mount requests are governed separately by
            // IsMountRootonlyEnabled.
            get { return IsNfsRootonlyEnabledField; }
            set { IsNfsRootonlyEnabledField = value; IsNfsRootonlyEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv2-enabled
        /// This field is used to specify whether NFS V2 is enabled or not. true value implies that
        /// * NFS V2 is enabled
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv2-enabled")]
        public Boolean? IsNfsv2Enabled
        {
            get { return IsNfsv2EnabledField; }
            set { IsNfsv2EnabledField = value; IsNfsv2EnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv3-connection-drop-enabled
        /// This field is used to specify whether the NFS V3 connection dropping is enabled or not.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv3-connection-drop-enabled")]
        public Boolean? IsNfsv3ConnectionDropEnabled
        {
            get { return IsNfsv3ConnectionDropEnabledField; }
            set { IsNfsv3ConnectionDropEnabledField = value; IsNfsv3ConnectionDropEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv3-enabled
        /// This field is used to specify whether NFS V3 is enabled or not. true value implies that
        /// * NFS V3 is enabled
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv3-enabled")]
        public Boolean? IsNfsv3Enabled
        {
            get { return IsNfsv3EnabledField; }
            set { IsNfsv3EnabledField = value; IsNfsv3EnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv3-fsid-change-enabled
        /// This field is used to specify whether NFS V3 fsid change is enabled or not.  If this variable is set to true, fileid of the file is changed whenever rename operation is performed on the file.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv3-fsid-change-enabled")]
        public Boolean? IsNfsv3FsidChangeEnabled
        {
            // The V3 switch changes the fileid on rename, while the V4 switch below changes the
            // fsid.
            get { return IsNfsv3FsidChangeEnabledField; }
            set { IsNfsv3FsidChangeEnabledField = value; IsNfsv3FsidChangeEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv4-fsid-change-enabled
        /// This field is used to specify whether NFS V4 fsid change is enabled or not. If this variable is set to true, fsid of the file is changed whenever rename operation is performed.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv4-fsid-change-enabled")]
        public Boolean? IsNfsv4FsidChangeEnabled
        {
            get { return IsNfsv4FsidChangeEnabledField; }
            set { IsNfsv4FsidChangeEnabledField = value; IsNfsv4FsidChangeEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv4-numeric-ids-enabled
        /// This field is used to specify whether NFSv4 numeric ids is enabled or not. If this field is set to true, the user and groups returned in NFSv4 operations GETATTR and READDIR are in numeric form.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv4-numeric-ids-enabled")]
        public Boolean? IsNfsv4NumericIdsEnabled
        {
            get { return IsNfsv4NumericIdsEnabledField; }
            set { IsNfsv4NumericIdsEnabledField = value; IsNfsv4NumericIdsEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv40-acl-enabled
        /// This field is used to specify whether NFS V4.0 ACL is enabled or not. If this variable is set to true, NFS V4.0 client can manage ACLs.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv40-acl-enabled")]
        public Boolean? IsNfsv40AclEnabled
        {
            // This and the other nfsv40 switches apply to NFS V4.0 only. The same settings for
            // V4.1 are separate nfsv41 properties.
            get { return IsNfsv40AclEnabledField; }
            set { IsNfsv40AclEnabledField = value; IsNfsv40AclEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv40-enabled
        /// This field is used to specify whether NFS V40 is enabled or not.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv40-enabled")]
        public Boolean? IsNfsv40Enabled
        {
            get { return IsNfsv40EnabledField; }
            set { IsNfsv40EnabledField = value; IsNfsv40EnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv40-migration-enabled
        /// This field is used to specify whether migration at the Vserver level is enabled or not. If this variable is set to true, all the LIFs in the Vserver respond by returning NFS4ERR_MOVED to client's request to copy data from the device identifier.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv40-migration-enabled")]
        public Boolean? IsNfsv40MigrationEnabled
        {
            // This is the V4.0 counterpart of IsNfsv41MigrationEnabled, and the two are set
            // independently.
            get { return IsNfsv40MigrationEnabledField; }
            set { IsNfsv40MigrationEnabledField = value; IsNfsv40MigrationEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv40-read-delegation-enabled
        /// This field is used to specify whether NFS V4.0 read delegations are enabled or not. If this variable is set to true, NFS V4.0 client can server read delegations to clients.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv40-read-delegation-enabled")]
        public Boolean? IsNfsv40ReadDelegationEnabled
        {
            get { return IsNfsv40ReadDelegationEnabledField; }
            set { IsNfsv40ReadDelegationEnabledField = value; IsNfsv40ReadDelegationEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv40-referrals-enabled
        /// This field is used to enable NFSv4.0 referrals.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv40-referrals-enabled")]
        public Boolean? IsNfsv40ReferralsEnabled
        {
            get { return IsNfsv40ReferralsEnabledField; }
            set { IsNfsv40ReferralsEnabledField = value; IsNfsv40ReferralsEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv40-req-open-confirm-enabled
        /// This field is used to specify whether NFS V4 open need to be confirmed or not.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv40-req-open-confirm-enabled")]
        public Boolean? IsNfsv40ReqOpenConfirmEnabled
        {
            get { return IsNfsv40ReqOpenConfirmEnabledField; }
            set { IsNfsv40ReqOpenConfirmEnabledField = value; IsNfsv40ReqOpenConfirmEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv40-write-delegation-enabled
        /// This field is used to specify whether NFS V4.0 write delegations are enabled or not. If this variable is set to true, NFS V4.0 client can server write delegations to clients.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv40-write-delegation-enabled")]
        public Boolean? IsNfsv40WriteDelegationEnabled
        {
            get { return IsNfsv40WriteDelegationEnabledField; }
            set { IsNfsv40WriteDelegationEnabledField = value; IsNfsv40WriteDelegationEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv41-acl-enabled
        /// This field is used to specify whether NFS V4.1 ACL is enabled or not. If this variable is set to true, NFS V4.1 client can manage ACLs.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv41-acl-enabled")]
        public Boolean? IsNfsv41AclEnabled
        {
            get { return IsNfsv41AclEnabledField; }
            set { IsNfsv41AclEnabledField = value; IsNfsv41AclEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv41-acl-preserve-enabled
        /// In the cross protocol scenarios where NFSv4.1 clients are accessing data also via other protocols such as NFS3, cifs etc, this option is used to specify if the ACLs modified by NFSv41 clients should fully adhere to POSIX guidelines such that the file is accessible to other protocol users or should the ACLs be preserved as they were set by clients along with additional mode bits changes to be effective.
        /// If this option is true, then SETATTR operation does not modify/dirty pass through ACLs (md ACLs)  and new princpal ACLs (prm ACLs) will be created to represent NFSv4 ACLs. In the future, when a write on a file with pass through ACLs and a prm ACLs occurs, Data ONTAP will use the 'NFSv4.x to NT and Unix V4 ACLs mapping' policy to override any UNIX V4 ACLs sent by the NFS client. This is the default value.
        /// If this option is false, then the existing 'NFSv4.x to NT and Unix V4 ACLs mapping' policy is used.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv41-acl-preserve-enabled")]
        public Boolean? IsNfsv41AclPreserveEnabled
        {
            // The summary gives true as the default. False falls back to the existing ACL mapping
            // policy.
            get { return IsNfsv41AclPreserveEnabledField; }
            set { IsNfsv41AclPreserveEnabledField = value; IsNfsv41AclPreserveEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv41-enabled
        /// This field is used to specify whether NFS V41 is enabled or not.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv41-enabled")]
        public Boolean? IsNfsv41Enabled
        {
            get { return IsNfsv41EnabledField; }
            set { IsNfsv41EnabledField = value; IsNfsv41EnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv41-migration-enabled
        /// This field is used to specify whether migration at the Vserver level is enabled or not. If this variable is set to true, all the LIFs in the Vserver respond by returning NFS4ERR_MOVED to client's request to copy data from the device identifier.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv41-migration-enabled")]
        public Boolean? IsNfsv41MigrationEnabled
        {
            get { return IsNfsv41MigrationEnabledField; }
            set { IsNfsv41MigrationEnabledField = value; IsNfsv41MigrationEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv41-pnfs-enabled
        /// This field is used to specify whether parallel NFS is enabled or not. If this variable is set to true, an NFS V4.1 client issues a GETDEVICEINFO to retrieve the device information and issues a LAYOUTGET to retrieve the layout information to do a parallel I/O.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv41-pnfs-enabled")]
        public Boolean? IsNfsv41PnfsEnabled
        {
            // pNFS is a V4.1 feature, and no V4.0 counterpart exists in this class.
            get { return IsNfsv41PnfsEnabledField; }
            set { IsNfsv41PnfsEnabledField = value; IsNfsv41PnfsEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv41-read-delegation-enabled
        /// This field is used to specify whether NFS V4.1 read delegations are enabled or not. If this variable is set to true, NFS V4.1 client can server read delegations to clients.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv41-read-delegation-enabled")]
        public Boolean? IsNfsv41ReadDelegationEnabled
        {
            get { return IsNfsv41ReadDelegationEnabledField; }
            set { IsNfsv41ReadDelegationEnabledField = value; IsNfsv41ReadDelegationEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv41-referrals-enabled
        /// This field is used to enable NFSv4.1 referrals.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv41-referrals-enabled")]
        public Boolean? IsNfsv41ReferralsEnabled
        {
            get { return IsNfsv41ReferralsEnabledField; }
            set { IsNfsv41ReferralsEnabledField = value; IsNfsv41ReferralsEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv41-state-protection-enabled
        /// NFSv4.1 protocol defines 'opna check',  'opns check', 'clone check',  'copy check', 'lock check',  'commt check',  'wrt check' and 'delegpurge check' as the optional set of operations that can be protected by LIFs. Based on the protection status a specific type of operation can be denied or allowed by an LIF.
        /// This option  is set to true by default. If this option is set to true, LIFs will protect custom set of operations. If this option is set to false, LIFs accept all the operation.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv41-state-protection-enabled")]
        public Boolean? IsNfsv41StateProtectionEnabled
        {
            get { return IsNfsv41StateProtectionEnabledField; }
            // The summary gives true as the default. False makes LIFs accept every operation.
            set { IsNfsv41StateProtectionEnabledField = value; IsNfsv41StateProtectionEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-nfsv41-write-delegation-enabled
        /// This field is used to specify whether NFS V4.1 write delegations are enabled or not. If this variable is set to true, NFS V4.1 client can server write delegations to clients.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-nfsv41-write-delegation-enabled")]
        public Boolean? IsNfsv41WriteDelegationEnabled
        {
            get { return IsNfsv41WriteDelegationEnabledField; }
            set { IsNfsv41WriteDelegationEnabledField = value; IsNfsv41WriteDelegationEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-qtree-export-enabled
        /// This field is used to specify whether qtree exports are enabled or not. If this variable is set to true, NFS exports can be set on a qtree and NFS clients can access the qtree by either mounting it or browsing the path via a automount tree browse of the volume.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-qtree-export-enabled")]
        public Boolean? IsQtreeExportEnabled
        {
            get { return IsQtreeExportEnabledField; }
            set { IsQtreeExportEnabledField = value; IsQtreeExportEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-v3-ms-dos-client-enabled
        /// This field is used to specify if MS-DOS style responses to NFS V3 auth calls should be given.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-v3-ms-dos-client-enabled")]
        public Boolean? IsV3MsDosClientEnabled
        {
            get { return IsV3MsDosClientEnabledField; }
            set { IsV3MsDosClientEnabledField = value; IsV3MsDosClientEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-validate-qtree-export-enabled
        /// This field is used to specify whether qtree export validation is enabled or not. If this variable is set to true, the qtree to which the exported path belongs is validated for exports.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-validate-qtree-export-enabled")]
        public Boolean? IsValidateQtreeExportEnabled
        {
            get { return IsValidateQtreeExportEnabledField; }
            set { IsValidateQtreeExportEnabledField = value; IsValidateQtreeExportEnabledSpecified = true; }
        }

        /// <summary>
        /// element: is-vstorage-enabled
        /// This field is used to specify whether virtualized storage support is enabled or not. If this variable is set to true, the nfs server is enabled to support creation and deletion of epsilon files.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("is-vstorage-enabled")]
        public Boolean? IsVstorageEnabled
        {
            get { return IsVstorageEnabledField; }
            set { IsVstorageEnabledField = value; IsVstorageEnabledSpecified = true; }
        }

        /// <summary>
        /// element: map-unknown-uid-to-default-windows-user
        /// With NFS security and UNIX security style, use  map-unknown-uid-to-default-windows-user to specify whether all unknown UIDs coming from NFS clients are to be mapped to the Windows user as specified in default-windows-user. The default is false.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("map-unknown-uid-to-default-windows-user")]
        public Boolean? MapUnknownUidToDefaultWindowsUser
        {
            get { return MapUnknownUidToDefaultWindowsUserField; }
            // This only has an effect together with a DefaultWindowsUser value.
            set { MapUnknownUidToDefaultWindowsUserField = value; MapUnknownUidToDefaultWindowsUserSpecified = true; }
        }

        /// <summary>
        /// element: mountd-port
        /// Use mountd-port to set the mountd port value on this Vserver. The valid port range is 0 to 65535 inclusive. The default value is 635. The mount daemon must be stopped and restarted for a change to take effect. If the daemon fails to restart, stop the daemon, restore the original port  value, and restart the daemon.
        /// type: int
        /// </summary>
        [XmlElementAttribute("mountd-port")]
        public int? MountdPort
        {
            // Ports 0 to 65535 fit in an int, and values outside that range are not rejected here.
            // A change takes effect only after the mount daemon restarts.
            get { return MountdPortField; }
            set { MountdPortField = value; MountdPortSpecified = true; }
        }

        /// <summary>
        /// element: name-service-lookup-protocol
        /// Use this field to specify which IP protocol(s) to use when doing lookups from NIS servers. Possible values are "udp" and "tcp_and_udp". Valid in 7-mode only.
        /// type: NisLookupProtocol
        /// </summary>
        [XmlElementAttribute("name-service-lookup-protocol")]
        public string NameServiceLookupProtocol
        {
            // A string for NisLookupProtocol that must be exactly "udp" or "tcp_and_udp". It is
            // not checked here.
            get { return NameServiceLookupProtocolField; }
            set { NameServiceLookupProtocolField = value; }
        }

        /// <summary>
        /// element: netgroup-trust-any-ns-switch-no-match
        /// This field is used to specify whether host match requests from unverified hosts are accepted. If this variable is set to true, if the netgroup exports rule entries are not found for a host matching request and the name-service lookups fail also, the host will be treated as a client that is allowed access to the net groups. The false value of the field implies that
        /// * No name-service lookups need to be performed for the netgroup membership check
        /// * No NIS netgroup expansion is necessary
        /// * All hosts are trusted and all users within that netgroup have complete access
        /// * Since no name-service lookups are performed, invalid hosts cannot bypass the netgroup membership tests
        ///
        /// The value of the field is true by default.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("netgroup-trust-any-ns-switch-no-match")]
        public Boolean? NetgroupTrustAnyNsSwitchNoMatch
        {
            get { return NetgroupTrustAnyNsSwitchNoMatchField; }
            // The summary gives true as the default.
            set { NetgroupTrustAnyNsSwitchNoMatchField = value; NetgroupTrustAnyNsSwitchNoMatchSpecified = true; }
        }

        /// <summary>
        /// element: nfsv4-acl-max-aces
        /// Use nfsv4-acl-max-aces to define the maximum number of allowed NFSv4 Access Control Entries (ACE) per ACL. The minimum value is 192; the maximum value is 1024; the default value is 400.
        /// </summary>
        [XmlElementAttribute("nfsv4-acl-max-aces")]
        public int? Nfsv4AclMaxAces
        {
            // The allowed range is 192 to 1024 entries, with a default of 400. Nothing here checks
            // the range.
            get { return Nfsv4AclMaxAcesField; }
            set { Nfsv4AclMaxAcesField = value; Nfsv4AclMaxAcesSpecified = true; }
        }

        /// <summary>
        /// element: nfsv4-grace-seconds
        /// Use nfsv4-grace-seconds to specify the grace period in seconds for NFS V4 to regain all previously obtained locks that were lost due to server reboot. Set the minimum possible value for the grace seconds based on the group lease configuration. The valid range is 10 to 3600.
        /// </summary>
        [XmlElementAttribute("nfsv4-grace-seconds")]
        public long? Nfsv4GraceSeconds
        {
            // Typed long, although the 10 to 3600 second range fits an int.
            get { return Nfsv4GraceSecondsField; }
            set { Nfsv4GraceSecondsField = value; Nfsv4GraceSecondsSpecified = true; }
        }

        /// <summary>
        /// element: nfsv4-id-domain
        /// Use nfsv4-id-domain to the x defines a default domain string for the NFS v4ID. Setting the domain string defines a default domain string to be concatenated to numeric users and groups.
        /// type: string
        /// </summary>
        [XmlElementAttribute("nfsv4-id-domain")]
        public string Nfsv4IdDomain
        {
            get { return Nfsv4IdDomainField; }
            set { Nfsv4IdDomainField = value; }
        }

        /// <summary>
        /// element: nfsv4-lease-seconds
        /// Use nfsv4-lease-seconds to specify the NFS V4 lease period in seconds. Clients must renew locks within this amount of time; otherwise they will lose the ability to operate on opened files. Normally clients renew locks every one-third of the lease period, so a setting of 90 seconds means that clients will need to send renewal requests every 30 seconds. The valid range is 10 to 3600.
        /// </summary>
        [XmlElementAttribute("nfsv4-lease-seconds")]
        public long? Nfsv4LeaseSeconds
        {
            // Clients renew at about one third of the lease. The maximum of 3600 s means renewals
            // roughly every 1200 s, and the minimum of 10 s means roughly every 3 s.
            get { return Nfsv4LeaseSecondsField; }
            set { Nfsv4LeaseSecondsField = value; Nfsv4LeaseSecondsSpecified = true; }
        }

        /// <summary>
        /// element: nfsv41-implementation-id-domain
        /// Top-level domain name claimed by an NFSv4.1 server as part of the custom identification mechanism.
        /// Defaults to empty string.
        /// type: string
        /// </summary>
        [XmlElementAttribute("nfsv41-implementation-id-domain")]
        public string Nfsv41ImplementationIdDomain
        {
            // Null leaves the element out, while "" writes an empty one.
            get { return Nfsv41ImplementationIdDomainField; }
            set { Nfsv41ImplementationIdDomainField = value; }
        }

        /// <summary>
        /// element: nfsv41-implementation-id-name
        /// Server name component of a server identification mechanism, specific to NFSv4.1.
        /// Defaults to empty string.
        /// type: string
        /// </summary>
        [XmlElementAttribute("nfsv41-implementation-id-name")]
        public string Nfsv41ImplementationIdName
        {
            get { return Nfsv41ImplementationIdNameField; }
            set { Nfsv41ImplementationIdNameField = value; }
        }

        /// <summary>
        /// element: nfsv41-implementation-id-time
        /// Timestamp component of a server identification mechanism, specific to NFSv4.1.
        /// Defaults to 0.
        /// type: int
        /// </summary>
        [XmlElementAttribute("nfsv41-implementation-id-time")]
        public int Nfsv41ImplementationIdTime
        {
            // Unlike the numbers around it, this is a plain int with no Specified flag. It cannot
            // be null and reads 0 until set, which matches the stated default.
            get { return Nfsv41ImplementationIdTimeField; }
            set { Nfsv41ImplementationIdTimeField = value; }
        }

        /// <summary>
        /// element: nfsv4x-session-num-slots
        /// The number of slots that are supported by the receive direction of an NFSv4x session
        /// If the number in this field is not specified, a default value of 64 is set for this field.
        /// type: int
        /// </summary>
        [XmlElementAttribute("nfsv4x-session-num-slots")]
        public int? Nfsv4xSessionNumSlots
        {
            // The default of 64 slots applies when the element is not given.
            get { return Nfsv4xSessionNumSlotsField; }
            set { Nfsv4xSessionNumSlotsField = value; Nfsv4xSessionNumSlotsSpecified = true; }
        }

        /// <summary>
        /// element: nfsv4x-session-slot-reply-cache-size
        /// The maximum response size that will be cached in the session slot table (idempotent operation cache)
        /// The value of 0 indicates that the slot reply cache will not be used. The maximum size in bytes up to which a cached response will be stored in the session slot table. If the number in this field is not specified, a default value of 16384 bytes is set for this field.
        /// type: int
        /// </summary>
        [XmlElementAttribute("nfsv4x-session-slot-reply-cache-size")]
        public int? Nfsv4xSessionSlotReplyCacheSize
        {
            // The default of 16384 bytes is 16 KiB, and 0 turns the slot reply cache off.
            // Responses larger than the set size are not cached.
            get { return Nfsv4xSessionSlotReplyCacheSizeField; }
            set { Nfsv4xSessionSlotReplyCacheSizeField = value; Nfsv4xSessionSlotReplyCacheSizeSpecified = true; }
        }

        /// <summary>
        /// element: nlm-port
        /// This field is deprecated in favor of lockd-port. Although this field is still supported for output, it is not supported for input.
        /// type: int
        /// </summary>
        [XmlElementAttribute("nlm-port")]
        public int? NlmPort
        {
            // Output only. Any assignment, null included, sets NlmPortSpecified, so leave it
            // unassigned on objects meant for input.
            get { return NlmPortField; }
            set { NlmPortField = value; NlmPortSpecified = true; }
        }

        /// <summary>
        /// element: nsm-port
        /// This field is deprecated in favor of lockd-port. Although this field is still supported for output, it is not supported for input.
        /// type: int
        /// </summary>
        [XmlElementAttribute("nsm-port")]
        public int? NsmPort
        {
            // Output only. Any assignment sets NsmPortSpecified, so leave it unassigned on objects
            // meant for input.
            get { return NsmPortField; }
            set { NsmPortField = value; NsmPortSpecified = true; }
        }

        /// <summary>
        /// element: ntacl-display-permissive-perms
        /// Use ntacl-display-permissive-perms to specify whether directories will have mode bits 777 when viewed by NFSv3 clients if they have permissive NTFS ACLs (FILE_ALL_ACCESS to Everyone). The commands chmod and chgrp can still be used to change the mode bits in either case. The default value for this option is false.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("ntacl-display-permissive-perms")]
        public Boolean? NtaclDisplayPermissivePerms
        {
            get { return NtaclDisplayPermissivePermsField; }
            // This only changes how mode bits look to NFSv3 clients. chmod and chgrp still work
            // either way.
            set { NtaclDisplayPermissivePermsField = value; NtaclDisplayPermissivePermsSpecified = true; }
        }

        /// <summary>
        /// element: ntfs-unix-security-ops
        /// Use ntfs-unix-security-ops to specify the NTFS user interface to use for UNIX security operations. The valid options are:
        /// * ignore - the NTFS ACL shows in permissive format on NTFS volumes or on UNIX mixed volumes where the last change was a Windows change. The UNIX UI fields for mode-bits, owners, and group will display the information from NTFS security descriptor. Any changes to the UNIX field on NTFS volumes or on UNIX mixed volumes where the last change was a Windows change will fail with an error ERRBADACCESS. Shows all directories as 777.
        /// * fail - None of the file objects may have a mode-bit set or security style set to UNIX. An attempt to make attributes or security style UNIX by chmod, chown, chgrp or sec-style-unix will cause them to fail.
        /// * use-export-policy - The effective access rights are calculated using ONTAP export-policy rule, the settings for NTFS ACL on the object, and the mode bits on the object.
        /// * use-exports - This option emulates earlier versions of ONTAP 8.1 and later. On an unset value this variable is set to use-exports by default.
        ///
        /// type: NtfsUnixSecurityOps
        /// </summary>
        [XmlElementAttribute("ntfs-unix-security-ops")]
        public string NtfsUnixSecurityOps
        {
            // These values use hyphens ("use-export-policy", "use-exports"), unlike chown-mode's
            // underscore. Nothing here checks them.
            get { return NtfsUnixSecurityOpsField; }
            set { NtfsUnixSecurityOpsField = value; }
        }

        /// <summary>
        /// element: permitted-enc-types
        /// Specifies a set of encryption types to help encrypt the Kerberos authentication in each SECINFO response. After an RPCSECGSS key creation from
        /// private key authentication, the encryption types of Kerberos tickets are added to the session key. During authentication, the client
        /// will only encrypt the private key with the encryption types provided by the server--while still adhering to the order provided. 
        /// Data ONTAP supports five types of encryption.
        /// * des_cbc_md5
        /// * des_cbc_crc
        /// * des3_cbc_sha1
        /// * aes128_cts_hmac_sha1
        /// * aes_256_cts_hmac_sha1
        /// AES-128-CTS-HMAC-SHA1 or AES-256-CTS-HMAC-SHA1 should be used when only AES-NI encryption types are required.
        ///
        /// If a set of encryption type is not specified in this field, Data ONTAP sets the encryption types in the following preferred order by default.
        /// * des3_cbc_sha1
        /// * aes128_cts_hmac_sha1
        /// * aes_256_cts_hmac_sha1
        /// * des_cbc_md5
        /// * des_cbc_crc
        /// 
        /// type: nfs_kerb_enctype_values_t
        /// </summary>
        [XmlArrayAttribute("permitted-enc-types")]
        [XmlArrayItemAttribute("string")]
        public string[] PermittedEncTypes
        {
            // Each entry is written as a string element inside permitted-enc-types, in array
            // order, and the summary says clients keep the server's order. Null leaves the whole
            // list out, while an empty array writes an empty wrapper.
            get { return PermittedEncTypesField; }
            set { PermittedEncTypesField = value; }
        }

        /// <summary>
        /// element: rpcsec-ctx-high
        /// For efficiency, gss contexts that have been used are cached to prevent having to completely regenerate any security information. This property sets the high water mark on the number of cached context block. When the number of cached context blocks goes past the mark, a cleanup process runs to remove old, idle cached contexts, making room for new and active context blocks. Default value is 0.
        /// type: long
        /// </summary>
        [XmlElementAttribute("rpcsec-ctx-high")]
        public long? RpcsecCtxHigh
        {
            get { return RpcsecCtxHighField; }
            // The default of 0 is stated in the summary.
            set { RpcsecCtxHighField = value; RpcsecCtxHighSpecified = true; }
        }

        /// <summary>
        /// element: rpcsec-ctx-idle
        /// This property represents the time in seconds when the idle-marked context will be cleaned up. Default value is 0.
        /// type: long
        /// </summary>
        [XmlElementAttribute("rpcsec-ctx-idle")]
        public long? RpcsecCtxIdle
        {
            get { return RpcsecCtxIdleField; }
            // The value is in seconds, with a default of 0.
            set { RpcsecCtxIdleField = value; RpcsecCtxIdleSpecified = true; }
        }

        /// <summary>
        /// element: rquotad-port
        /// This field is deprecated in favor of rquota-port.  This field is still supported for output, but is not supported for input.
        /// type: int
        /// </summary>
        [XmlElementAttribute("rquotad-port")]
        public int? RquotadPort
        {
            get { return RquotadPortField; }
            // Output only. Any assignment sets RquotadPortSpecified, so leave it unassigned on
            // objects meant for input.
            set { RquotadPortField = value; RquotadPortSpecified = true; }
        }

        /// <summary>
        /// element: showmount
        /// Use showmount to specify whether NFS clients can retrieve export information using the showmount command. The default value is false.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("showmount")]
        public Boolean? Showmount
        {
            get { return ShowmountField; }
            set { ShowmountField = value; ShowmountSpecified = true; }
        }

        /// <summary>
        /// element: showmount-timestamp
        /// Use showmount-timestamp to specify the expiration timeout of showmount information. The expiration timeout is in seconds. The default value is 1800 seconds.
        /// type: int
        /// </summary>
        [XmlElementAttribute("showmount-timestamp")]
        public int? ShowmountTimestamp
        {
            get { return ShowmountTimestampField; }
            // The value is in seconds. The default of 1800 s is 30 minutes.
            set { ShowmountTimestampField = value; ShowmountTimestampSpecified = true; }
        }

        /// <summary>
        /// element: skip-root-owner-write-perm-check
        /// When this field is set to true, this LIF skips "root owner" write permission checks for every incoming protocol request for creation, modification and deletion of filesystem entities.
        /// type: bool
        /// </summary>
        [XmlElementAttribute("skip-root-owner-write-perm-check")]
        public Boolean? SkipRootOwnerWritePermCheck
        {
            get { return SkipRootOwnerWritePermCheckField; }
            set { SkipRootOwnerWritePermCheckField = value; SkipRootOwnerWritePermCheckSpecified = true; }
        }

        /// <summary>
        /// element: vserver
        /// the name of the vserver that contains this configuration.
        /// type: string
        /// </summary>
        [XmlElementAttribute("vserver")]
        public string Vserver
        {
            // Null leaves vserver out of the XML.
            get { return VserverField; }
            set { VserverField = value; }
        }
    }
}
