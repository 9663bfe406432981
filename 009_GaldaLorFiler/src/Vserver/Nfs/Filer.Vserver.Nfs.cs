namespace GaldaLor.Filer.Vserver.Nfs
{
	using System = global::System;
	[System.Xml.Serialization.XmlRoot("nfs-service-create")]
	public partial class NfsServiceCreate : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Nfs.NfsServiceCreateResult>
	{
		private global::System.Nullable<bool> AuthSysExtendedGroupsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AuthSysExtendedGroupsSpecified;
		private global::System.Nullable<int> CachedCredNegativeTtlField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CachedCredNegativeTtlSpecified;
		private global::System.Nullable<int> CachedCredPositiveTtlField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CachedCredPositiveTtlSpecified;
		private global::System.Nullable<int> CachedTransientErrTtlField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CachedTransientErrTtlSpecified;
		private string ChownModeField;
		private string DefaultWindowsGroupField;
		private string DefaultWindowsUserField;
		private global::System.Nullable<bool> EnableEjukeboxField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableEjukeboxSpecified;
		private global::System.Nullable<int> ExtendedGroupsLimitField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExtendedGroupsLimitSpecified;
		private global::System.Nullable<bool> IgnoreNtAclForRootField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreNtAclForRootSpecified;
		private global::System.Nullable<bool> IsMountRootonlyEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMountRootonlyEnabledSpecified;
		private global::System.Nullable<bool> IsNetgroupDnsDomainSearchField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNetgroupDnsDomainSearchSpecified;
		private global::System.Nullable<bool> IsNfsAccessEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsAccessEnabledSpecified;
		private global::System.Nullable<bool> IsNfsRootonlyEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsRootonlyEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv2EnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv2EnabledSpecified;
		private global::System.Nullable<bool> IsNfsv3ConnectionDropEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv3ConnectionDropEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv3EnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv3EnabledSpecified;
		private global::System.Nullable<bool> IsNfsv3FsidChangeEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv3FsidChangeEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv4FsidChangeEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv4FsidChangeEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv4NumericIdsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv4NumericIdsEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv40AclEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40AclEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv40EnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40EnabledSpecified;
		private global::System.Nullable<bool> IsNfsv40MigrationEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40MigrationEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv40ReadDelegationEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40ReadDelegationEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv40ReferralsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40ReferralsEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv40ReqOpenConfirmEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40ReqOpenConfirmEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv40WriteDelegationEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40WriteDelegationEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv41AclEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41AclEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv41AclPreserveEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41AclPreserveEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv41EnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41EnabledSpecified;
		private global::System.Nullable<bool> IsNfsv41MigrationEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41MigrationEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv41PnfsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41PnfsEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv41ReadDelegationEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41ReadDelegationEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv41ReferralsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41ReferralsEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv41StateProtectionEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41StateProtectionEnabledSpecified;
		private global::System.Nullable<bool> IsNfsv41WriteDelegationEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41WriteDelegationEnabledSpecified;
		private global::System.Nullable<bool> IsV3MsDosClientEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsV3MsDosClientEnabledSpecified;
		private global::System.Nullable<bool> IsValidateQtreeExportEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsValidateQtreeExportEnabledSpecified;
		private global::System.Nullable<bool> IsVstorageEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVstorageEnabledSpecified;
		private global::System.Nullable<bool> MapUnknownUidToDefaultWindowsUserField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MapUnknownUidToDefaultWindowsUserSpecified;
		private global::System.Nullable<int> MountdPortField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MountdPortSpecified;
		private string NameServiceLookupProtocolField;
		private global::System.Nullable<bool> NetgroupTrustAnyNsSwitchNoMatchField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NetgroupTrustAnyNsSwitchNoMatchSpecified;
		private global::System.Nullable<int> Nfsv4AclMaxAcesField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4AclMaxAcesSpecified;
		private global::System.Nullable<long> Nfsv4GraceSecondsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4GraceSecondsSpecified;
		private string Nfsv4IdDomainField;
		private global::System.Nullable<long> Nfsv4LeaseSecondsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4LeaseSecondsSpecified;
		private string Nfsv41ImplementationIdDomainField;
		private string Nfsv41ImplementationIdNameField;
		private int Nfsv41ImplementationIdTimeField;
		private global::System.Nullable<int> Nfsv4xSessionNumSlotsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4xSessionNumSlotsSpecified;
		private global::System.Nullable<int> Nfsv4xSessionSlotReplyCacheSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4xSessionSlotReplyCacheSizeSpecified;
		private global::System.Nullable<int> NlmPortField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NlmPortSpecified;
		private global::System.Nullable<int> NsmPortField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NsmPortSpecified;
		private global::System.Nullable<bool> NtaclDisplayPermissivePermsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NtaclDisplayPermissivePermsSpecified;
		private string NtfsUnixSecurityOpsField;
		private string[] PermittedEncTypesField;
		private global::System.Nullable<bool> ReturnRecordField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
		private global::System.Nullable<long> RpcsecCtxHighField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpcsecCtxHighSpecified;
		private global::System.Nullable<long> RpcsecCtxIdleField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpcsecCtxIdleSpecified;
		private global::System.Nullable<int> RquotadPortField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RquotadPortSpecified;
		private global::System.Nullable<bool> ShowmountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShowmountSpecified;
		private global::System.Nullable<bool> SkipRootOwnerWritePermCheckField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SkipRootOwnerWritePermCheckSpecified;
		///<summary>
		///              Controls whether to use Extended user group membership. If set to
		///              "true", membership of up to 1024 groups are supported.The user is first looked
		///              up based on uid or name. The groups are then collected from one of the following:
		///              1. NIS group database,  if the name-service-lookup-protocol is set to "nis" (See
		///              the name-service-lookup-protocol element). 2. LDAP group database, if the
		///              name-service-lookup-protocol is set to "ldap".   See the name-service-lookup-protocol
		///              element. 3. Local user groups, if the vserver's name -service-switch for group
		///              database is set to "files" (See "vserver services name-service ns-switch").
		///              If set to "false", the list of groups sent by the client in the RPC header
		///              will be used and in this case each user is restricted to 16 groups (defined
		///              by RPC).
		///              This option can be set only for NFSv3. When the option is set to "true" and
		///              the Kerberos feature is enabled, users in the Kerberos realm belonging to more than 32 groups
		///              might not get access to the volumes that are exported for NFSv4. The limit of
		///              32 groups is related to the RPCSEC_GSS protocol requirement. The client credential
		///              cache (called gss-context in Data ONTAP) that is used to store the client credentials
		///              has a maximum group limit of 32.
		///            </summary>
		[System.Xml.Serialization.XmlElement("auth-sys-extended-groups")]
		public System.Nullable<bool> AuthSysExtendedGroups
		{
			get {
				return this.AuthSysExtendedGroupsField;
			}
			// Like ExtendedGroupsLimit, this applies only to NFSv3. The setter does not check the
			// protocol version or the other setting.
			set {
				this.AuthSysExtendedGroupsField = value;
				// Any assignment, including null, raises the Specified flag, and nothing in this
				// property lowers it. Under the XmlSerializer XxxSpecified pattern, this flag
				// rather than the value decides whether the element is written.
				this.AuthSysExtendedGroupsSpecified = true;
			}
		}
		
		///<summary>
		///              TTL database Record Name: cache.name_service.nscache.negative_ttl
		///            </summary>
		[System.Xml.Serialization.XmlElement("cached-cred-negative-ttl")]
		public System.Nullable<int> CachedCredNegativeTtl
		{
			// The three cache TTL values are sent as given. No unit conversion or range check
			// happens on this side.
			get {
				return this.CachedCredNegativeTtlField;
			}
			set {
				this.CachedCredNegativeTtlField = value;
				this.CachedCredNegativeTtlSpecified = true;
			}
		}
		
		///<summary>
		///              TTL database Record Name: cache.name_service.nscache.positive_ttl
		///            </summary>
		[System.Xml.Serialization.XmlElement("cached-cred-positive-ttl")]
		public System.Nullable<int> CachedCredPositiveTtl
		{
			get {
				return this.CachedCredPositiveTtlField;
			}
			set {
				this.CachedCredPositiveTtlField = value;
				this.CachedCredPositiveTtlSpecified = true;
			}
		}
		
		///<summary>
		///              TTL database Record Name: cache.name_service.nscache.transient_err_ttl
		///            </summary>
		[System.Xml.Serialization.XmlElement("cached-transient-err-ttl")]
		public System.Nullable<int> CachedTransientErrTtl
		{
			// Each cache TTL has its own flag, so setting one does not mark the other two as
			// given.
			get {
				return this.CachedTransientErrTtlField;
			}
			set {
				this.CachedTransientErrTtlField = value;
				this.CachedTransientErrTtlSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether to ignore the set-uid and set-gid bits when a chown
		///              is requested by a client.  The valid values for this setting are "restricted",
		///              "unrestricted", and "ignore".  "Restricted" means that the set-uid and
		///              set-gid bits will be cleared only if a non-superuser is trying to change
		///              the ownership of a file.  This is equivalent to the suid_clear value of the
		///              exportfs(1M) function of 7-Mode.  "Unrestricted" means that the set-uid
		///              ans set-gid bits will always be cleared.  "Ignore" means that the set-uid
		///              and set-gid bits will not be cleared under any circumstance.
		///            </summary>
		[System.Xml.Serialization.XmlElement("chown-mode")]
		public string ChownMode
		{
			// This is free text and is not checked against the three listed modes, so a misspelled
			// mode reaches the server unchanged. String settings have no Specified flag: a null
			// value is simply left out of the XML.
			get {
				return this.ChownModeField;
			}
			set {
				this.ChownModeField = value;
			}
		}
		
		///<summary>
		///              Specifies the Windows GROUP to use if a UID does not map to a valid GROUP name.
		///            </summary>
		[System.Xml.Serialization.XmlElement("default-windows-group")]
		public string DefaultWindowsGroup
		{
			get {
				return this.DefaultWindowsGroupField;
			}
			set {
				this.DefaultWindowsGroupField = value;
			}
		}
		
		///<summary>
		///              Specifies the Windows USER to use if a UID does not map to a valid USER name.
		///            </summary>
		[System.Xml.Serialization.XmlElement("default-windows-user")]
		public string DefaultWindowsUser
		{
			// This is only used when MapUnknownUidToDefaultWindowsUser is true. The two are set
			// independently here and nothing requires both.
			get {
				return this.DefaultWindowsUserField;
			}
			set {
				this.DefaultWindowsUserField = value;
			}
		}
		
		///<summary>
		///              Specifies whether to enable the eJukebox functionality.  This functionality
		///              is disabled by default.  When the eJukebox functionality is disabled and
		///              the client receives the NFS3ERR_JUKEBOX error, it indicates that the data
		///              is temporarily unavailable.  The client will periodically resend the NFS
		///              v3 request until successful or until the operation times out.  The eJukebox
		///              functionality can be effective if the data retrieval time is long and most
		///              of the clients support this error code, which must be handled seamlessly
		///              for the application to continue to work without any problems.
		///            </summary>
		[System.Xml.Serialization.XmlElement("enable-ejukebox")]
		public System.Nullable<bool> EnableEjukebox
		{
			get {
				return this.EnableEjukeboxField;
			}
			set {
				this.EnableEjukeboxField = value;
				this.EnableEjukeboxSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies the extended group limit for incoming credentials.  This option is
		///              useful for users who are members of many groups because it may not be sent
		///              in the authorization data in incoming requests.  Delivery of at least 16 group ids
		///              is guaranteed.  If users are members of more than 1024 groups, the authorization
		///              information must be retrieved from the name service switch. Run "vserver services
		///              name-service nsswitch" to view the name services in the name service switch.
		///              The value 2 indicates that 32 groups are supported.  The value 3 indicates
		///              that 64 groups are supported, and so on, with a final value of 9
		///              indicating that 1024 groups are supported.  The valid range is "2" to "9".
		///              This option can be set only for NFSv3, all other NFS versions support 1024
		///              groups.
		///            </summary>
		[System.Xml.Serialization.XmlElement("extended-groups-limit")]
		public System.Nullable<int> ExtendedGroupsLimit
		{
			// The documented range is 2 to 9, but the setter stores any int, so out-of-range
			// values reach the server unchanged.
			get {
				return this.ExtendedGroupsLimitField;
			}
			set {
				this.ExtendedGroupsLimitField = value;
				this.ExtendedGroupsLimitSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether ntacl overrides (based on mask/mode bits)
		///              should be turned off for root on UNIX security-style qtrees and volumes.
		///              The valid values for this setting are "true" or "false".
		///            </summary>
		[System.Xml.Serialization.XmlElement("ignore-nt-acl-for-root")]
		public System.Nullable<bool> IgnoreNtAclForRoot
		{
			get {
				return this.IgnoreNtAclForRootField;
			}
			set {
				this.IgnoreNtAclForRootField = value;
				this.IgnoreNtAclForRootSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether to enable enforcement of client-side mount access
		///              control for root mounts.  This is enabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-mount-rootonly-enabled")]
		public System.Nullable<bool> IsMountRootonlyEnabled
		{
			get {
				return this.IsMountRootonlyEnabledField;
			}
			set {
				this.IsMountRootonlyEnabledField = value;
				this.IsMountRootonlyEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether the DNS domains are searched to lookup netgroup hosts.
		///              The DNS domain search is disabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-netgroup-dns-domain-search")]
		public System.Nullable<bool> IsNetgroupDnsDomainSearch
		{
			get {
				return this.IsNetgroupDnsDomainSearchField;
			}
			set {
				this.IsNetgroupDnsDomainSearchField = value;
				this.IsNetgroupDnsDomainSearchSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether to enable enforcement of permission-based client access
		///              control for all mounts.  This is enabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfs-access-enabled")]
		public System.Nullable<bool> IsNfsAccessEnabled
		{
			get {
				return this.IsNfsAccessEnabledField;
			}
			set {
				this.IsNfsAccessEnabledField = value;
				this.IsNfsAccessEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether to enable enforcement of client-side mount access
		///              control for all mounts.  This is enabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfs-rootonly-enabled")]
		public System.Nullable<bool> IsNfsRootonlyEnabled
		{
			get {
				return this.IsNfsRootonlyEnabledField;
			}
			set {
				this.IsNfsRootonlyEnabledField = value;
				this.IsNfsRootonlyEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether to enable NFSv2 service.  NFSv2 is enabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv2-enabled")]
		public System.Nullable<bool> IsNfsv2Enabled
		{
			get {
				return this.IsNfsv2EnabledField;
			}
			set {
				this.IsNfsv2EnabledField = value;
				this.IsNfsv2EnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether TCP connections with NFSv3 data operations are to be dropped
		///              in the event of a shortage of service threads. This is disabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv3-connection-drop-enabled")]
		public System.Nullable<bool> IsNfsv3ConnectionDropEnabled
		{
			get {
				return this.IsNfsv3ConnectionDropEnabledField;
			}
			set {
				this.IsNfsv3ConnectionDropEnabledField = value;
				this.IsNfsv3ConnectionDropEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether to enable NFSv3 service.  NFSv3 is enabled by
		///              default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv3-enabled")]
		public System.Nullable<bool> IsNfsv3Enabled
		{
			get {
				return this.IsNfsv3EnabledField;
			}
			set {
				this.IsNfsv3EnabledField = value;
				this.IsNfsv3EnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether to change file handles (FSIDs) in the V3 GETATTR
		///              and WCC attribute responses based on the export identifier and underlying FSID. This
		///              setting is disabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv3-fsid-change-enabled")]
		public System.Nullable<bool> IsNfsv3FsidChangeEnabled
		{
			get {
				return this.IsNfsv3FsidChangeEnabledField;
			}
			set {
				this.IsNfsv3FsidChangeEnabledField = value;
				this.IsNfsv3FsidChangeEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether NFSv4 filesystem IDs are changed. Enabling this option allows NFS4
		///              to modify the file system ID (NFSv3 FSID) of exported file system paths easily by
		///              changing the NFS export that is being used. The nfsv4-fsid-enabled value is set
		///              to false by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv4-fsid-change-enabled")]
		public System.Nullable<bool> IsNfsv4FsidChangeEnabled
		{
			get {
				return this.IsNfsv4FsidChangeEnabledField;
			}
			set {
				this.IsNfsv4FsidChangeEnabledField = value;
				this.IsNfsv4FsidChangeEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              This value is obsolete and no longer in use.  The value, which will
		///              always be returned as false, remains in existence for backward
		///              compatibility.  Throughout 7-mode to Cluster-mode transition,
		///              Cluster-mode will always show usernames, groupnames in the place of
		///              numeric identifiers in the NFSv4 domain.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv4-numeric-ids-enabled")]
		public System.Nullable<bool> IsNfsv4NumericIdsEnabled
		{
			get {
				return this.IsNfsv4NumericIdsEnabledField;
			}
			set {
				this.IsNfsv4NumericIdsEnabledField = value;
				this.IsNfsv4NumericIdsEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether to enable NFSv4.0 Access Control Lists.   ACLs are disabled
		///              by default.   Data ONTAP must be restarted to activate this option after the NFS service
		///              has been reconfigured to enable ACLs.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv40-acl-enabled")]
		public System.Nullable<bool> IsNfsv40AclEnabled
		{
			// A successful reply does not mean ACLs are active. Per the description, they take
			// effect only after a restart.
			get {
				return this.IsNfsv40AclEnabledField;
			}
			set {
				this.IsNfsv40AclEnabledField = value;
				this.IsNfsv40AclEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether to enable NFSv4.0 protocol service.  If enabled,
		///              NFSv4.0  and NFSv4.1 will be automatically enabled   NFSv4.0 is disabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv40-enabled")]
		public System.Nullable<bool> IsNfsv40Enabled
		{
			get {
				return this.IsNfsv40EnabledField;
			}
			set {
				this.IsNfsv40EnabledField = value;
				this.IsNfsv40EnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether write operation migration  in NFSv4 is enabled.  This option is
		///              disabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv40-migration-enabled")]
		public System.Nullable<bool> IsNfsv40MigrationEnabled
		{
			get {
				return this.IsNfsv40MigrationEnabledField;
			}
			set {
				this.IsNfsv40MigrationEnabledField = value;
				this.IsNfsv40MigrationEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether NFSv4.0 read delegation is enabled.  This option is
		///              disabled by default. To fully support read delegation, you must first
		///              enable NFSv4 ACLs for the SVM</summary>
		[System.Xml.Serialization.XmlElement("is-nfsv40-read-delegation-enabled")]
		public System.Nullable<bool> IsNfsv40ReadDelegationEnabled
		{
			// This depends on NFSv4 ACLs being enabled. IsNfsv40AclEnabled and IsNfsv41AclEnabled
			// are separate elements that this setter does not touch.
			get {
				return this.IsNfsv40ReadDelegationEnabledField;
			}
			set {
				this.IsNfsv40ReadDelegationEnabledField = value;
				this.IsNfsv40ReadDelegationEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether NFSv4.0 referrals is enabled.  This option is
		///              disabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv40-referrals-enabled")]
		public System.Nullable<bool> IsNfsv40ReferralsEnabled
		{
			get {
				return this.IsNfsv40ReferralsEnabledField;
			}
			set {
				this.IsNfsv40ReferralsEnabledField = value;
				this.IsNfsv40ReferralsEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether mandatory OPEN_CONFIRM is set.  This must be set to true
		///              if any level of read/write delegation is enabled.  This option is disabled
		///              (Set to false) by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv40-req-open-confirm-enabled")]
		public System.Nullable<bool> IsNfsv40ReqOpenConfirmEnabled
		{
			// Nothing here enforces the rule that this must be true whenever any read or write
			// delegation is enabled. Each delegation setter raises only its own flag, so the
			// caller has to set this one as well.
			get {
				return this.IsNfsv40ReqOpenConfirmEnabledField;
			}
			set {
				this.IsNfsv40ReqOpenConfirmEnabledField = value;
				this.IsNfsv40ReqOpenConfirmEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether NFSv4.0 write delegation is enabled.  This option is
		///              disabled by default. To fully support write delegation, you must first
		///              enable NFSv4 ACLs for the SVM</summary>
		[System.Xml.Serialization.XmlElement("is-nfsv40-write-delegation-enabled")]
		public System.Nullable<bool> IsNfsv40WriteDelegationEnabled
		{
			get {
				return this.IsNfsv40WriteDelegationEnabledField;
			}
			set {
				this.IsNfsv40WriteDelegationEnabledField = value;
				this.IsNfsv40WriteDelegationEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether to enable NFSv4.1 Access Control Lists.   ACLs are disabled
		///              by default.   Data ONTAP must be restarted to activate this option after the NFS service
		///              has been reconfigured to enable ACLs.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv41-acl-enabled")]
		public System.Nullable<bool> IsNfsv41AclEnabled
		{
			get {
				return this.IsNfsv41AclEnabledField;
			}
			set {
				this.IsNfsv41AclEnabledField = value;
				this.IsNfsv41AclEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              if NFSv4.1 ACLs are enabled, setting this value to true causes
		///              UNIX permissions displayed through NFS to be calculated
		///              based on the union of all relevant NFSv4.1 ACEs.  False means
		///              use the old algorithm used in 7-mode
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv41-acl-preserve-enabled")]
		public System.Nullable<bool> IsNfsv41AclPreserveEnabled
		{
			// This only has an effect when IsNfsv41AclEnabled is true. This class still allows it
			// to be sent on its own.
			get {
				return this.IsNfsv41AclPreserveEnabledField;
			}
			set {
				this.IsNfsv41AclPreserveEnabledField = value;
				this.IsNfsv41AclPreserveEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether to enable NFSv4.1 protocol service.  If enabled,
		///              NFSv4.0  and NFSv4.1 will be automatically enabled   NFSv4.1 is disabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv41-enabled")]
		public System.Nullable<bool> IsNfsv41Enabled
		{
			get {
				return this.IsNfsv41EnabledField;
			}
			set {
				this.IsNfsv41EnabledField = value;
				this.IsNfsv41EnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether write operation migration  in NFSv4 is enabled.  This option is
		///              disabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv41-migration-enabled")]
		public System.Nullable<bool> IsNfsv41MigrationEnabled
		{
			get {
				return this.IsNfsv41MigrationEnabledField;
			}
			set {
				this.IsNfsv41MigrationEnabledField = value;
				this.IsNfsv41MigrationEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              if NFSv4.1 is enabled, setting this value to true allows
		///              high-performance direct-to-node data connection paths
		///              for parallel-capable clients
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv41-pnfs-enabled")]
		public System.Nullable<bool> IsNfsv41PnfsEnabled
		{
			// This is only meaningful together with IsNfsv41Enabled. No check ties the two
			// together here.
			get {
				return this.IsNfsv41PnfsEnabledField;
			}
			set {
				this.IsNfsv41PnfsEnabledField = value;
				this.IsNfsv41PnfsEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether NFSv4.1 read delegation is enabled.  This option is
		///              disabled by default. To fully support read delegation, you must first
		///              enable NFSv4 ACLs for the SVM</summary>
		[System.Xml.Serialization.XmlElement("is-nfsv41-read-delegation-enabled")]
		public System.Nullable<bool> IsNfsv41ReadDelegationEnabled
		{
			get {
				return this.IsNfsv41ReadDelegationEnabledField;
			}
			set {
				this.IsNfsv41ReadDelegationEnabledField = value;
				this.IsNfsv41ReadDelegationEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether NFSv4.1 referrals is enabled.  This option is
		///              disabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv41-referrals-enabled")]
		public System.Nullable<bool> IsNfsv41ReferralsEnabled
		{
			get {
				return this.IsNfsv41ReferralsEnabledField;
			}
			set {
				this.IsNfsv41ReferralsEnabledField = value;
				this.IsNfsv41ReferralsEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether NFSv4.1 state protection using enforcement is enabled.
		///              This option is enabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-nfsv41-state-protection-enabled")]
		public System.Nullable<bool> IsNfsv41StateProtectionEnabled
		{
			get {
				return this.IsNfsv41StateProtectionEnabledField;
			}
			set {
				this.IsNfsv41StateProtectionEnabledField = value;
				this.IsNfsv41StateProtectionEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether NFSv4.1 write delegation is enabled.  This option is
		///              disabled by default. To fully support write delegation, you must first
		///              enable NFSv4 ACLs for the SVM</summary>
		[System.Xml.Serialization.XmlElement("is-nfsv41-write-delegation-enabled")]
		public System.Nullable<bool> IsNfsv41WriteDelegationEnabled
		{
			get {
				return this.IsNfsv41WriteDelegationEnabledField;
			}
			set {
				this.IsNfsv41WriteDelegationEnabledField = value;
				this.IsNfsv41WriteDelegationEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether NFSv3 clients can use the MS-DOS format of sending
		///              both UID and GID values in one AUTH_SYS field.
		///              This option is disabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-v3-ms-dos-client-enabled")]
		public System.Nullable<bool> IsV3MsDosClientEnabled
		{
			get {
				return this.IsV3MsDosClientEnabledField;
			}
			set {
				this.IsV3MsDosClientEnabledField = value;
				this.IsV3MsDosClientEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether qtree exports are validated.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-validate-qtree-export-enabled")]
		public System.Nullable<bool> IsValidateQtreeExportEnabled
		{
			get {
				return this.IsValidateQtreeExportEnabledField;
			}
			set {
				this.IsValidateQtreeExportEnabledField = value;
				this.IsValidateQtreeExportEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether NFS Vstorage usage is permitted on the vserver. This
		///              option is disabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("is-vstorage-enabled")]
		public System.Nullable<bool> IsVstorageEnabled
		{
			get {
				return this.IsVstorageEnabledField;
			}
			set {
				this.IsVstorageEnabledField = value;
				this.IsVstorageEnabledSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether unknown UIDs or usernames are set to use the mapped UID specified by &lt;default-windows-user&gt;.
		///              By default, the mapping is not enabled and
		///              the unknown UIDs will be mapped to the
		///              "nobody" user.
		///            </summary>
		[System.Xml.Serialization.XmlElement("map-unknown-uid-to-default-windows-user")]
		public System.Nullable<bool> MapUnknownUidToDefaultWindowsUser
		{
			// When this is true, DefaultWindowsUser supplies the mapped user. If that user is left
			// null, the switch is sent without a name.
			get {
				return this.MapUnknownUidToDefaultWindowsUserField;
			}
			set {
				this.MapUnknownUidToDefaultWindowsUserField = value;
				this.MapUnknownUidToDefaultWindowsUserSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies the TCP/UDP port that NFS should use for the
		///              NFS_MOUNTD service.  The mountd server process handles mount
		///              requests from various NFS clients.
		///            </summary>
		[System.Xml.Serialization.XmlElement("mountd-port")]
		public System.Nullable<int> MountdPort
		{
			// Ports are plain ints with no range check, so values outside 0 to 65535 are sent as
			// given. The same holds for NlmPort, NsmPort and RquotadPort.
			get {
				return this.MountdPortField;
			}
			set {
				this.MountdPortField = value;
				this.MountdPortSpecified = true;
			}
		}
		
		///<summary>
		///              Name services protocol used for Name Service Lookup. The default
		///              setting is "nis"
		///             (for "Network Information Service"). The valid values for
		///              this setting are "none", "nis", or "ldap".  If set to "none",
		///              no name service lookup will be used.
		///            </summary>
		[System.Xml.Serialization.XmlElement("name-service-lookup-protocol")]
		public string NameServiceLookupProtocol
		{
			// This is free text; only "none", "nis" and "ldap" are described as valid. It also
			// decides where AuthSysExtendedGroups collects a user's groups from.
			get {
				return this.NameServiceLookupProtocolField;
			}
			set {
				this.NameServiceLookupProtocolField = value;
			}
		}
		
		///<summary>
		///              Specifies whether to trust netgroups and allow access for
		///              all incoming connections even when a name service lookup has failed. This
		///              option is disabled by default.
		///            </summary>
		[System.Xml.Serialization.XmlElement("netgroup-trust-any-ns-switch-no-match")]
		public System.Nullable<bool> NetgroupTrustAnyNsSwitchNoMatch
		{
			get {
				return this.NetgroupTrustAnyNsSwitchNoMatchField;
			}
			set {
				this.NetgroupTrustAnyNsSwitchNoMatchField = value;
				this.NetgroupTrustAnyNsSwitchNoMatchSpecified = true;
			}
		}
		
		///<summary>
		///              Max # of ACEs allowed for NFSv4 ACLs. Ranges from 128-1024
		///            </summary>
		[System.Xml.Serialization.XmlElement("nfsv4-acl-max-aces")]
		public System.Nullable<int> Nfsv4AclMaxAces
		{
			// The described range of 128 to 1024 is not checked by the setter.
			get {
				return this.Nfsv4AclMaxAcesField;
			}
			set {
				this.Nfsv4AclMaxAcesField = value;
				this.Nfsv4AclMaxAcesSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies the grace period of NFSv4 in seconds
		///            </summary>
		[System.Xml.Serialization.XmlElement("nfsv4-grace-seconds")]
		public System.Nullable<long> Nfsv4GraceSeconds
		{
			get {
				return this.Nfsv4GraceSecondsField;
			}
			set {
				this.Nfsv4GraceSecondsField = value;
				this.Nfsv4GraceSecondsSpecified = true;
			}
		}
		
		///<summary>
		///              Domain string that has to be used by NFSv4 servers and clients in when
		///              it is configured
		///            </summary>
		[System.Xml.Serialization.XmlElement("nfsv4-id-domain")]
		public string Nfsv4IdDomain
		{
			get {
				return this.Nfsv4IdDomainField;
			}
			set {
				this.Nfsv4IdDomainField = value;
			}
		}
		
		///<summary>
		///              Specifies the lease time of NFSv4 in seconds
		///            </summary>
		[System.Xml.Serialization.XmlElement("nfsv4-lease-seconds")]
		public System.Nullable<long> Nfsv4LeaseSeconds
		{
			get {
				return this.Nfsv4LeaseSecondsField;
			}
			set {
				this.Nfsv4LeaseSecondsField = value;
				this.Nfsv4LeaseSecondsSpecified = true;
			}
		}
		
		///<summary>
		///              Domain string that has to be used by the NFSv4.1 implentation in when it is configured
		///            </summary>
		[System.Xml.Serialization.XmlElement("nfsv41-implementation-id-domain")]
		public string Nfsv41ImplementationIdDomain
		{
			get {
				return this.Nfsv41ImplementationIdDomainField;
			}
			set {
				this.Nfsv41ImplementationIdDomainField = value;
			}
		}
		
		///<summary>
		///              Implementation name that will used by the NFSv4.1 server and client in the implementation identification.
		///            </summary>
		[System.Xml.Serialization.XmlElement("nfsv41-implementation-id-name")]
		public string Nfsv41ImplementationIdName
		{
			get {
				return this.Nfsv41ImplementationIdNameField;
			}
			set {
				this.Nfsv41ImplementationIdNameField = value;
			}
		}
		
		///<summary>
		///              Release timestamp (such as 1262090338 secs, 520861 nsecs) which will be used by the NFSv4.1 server and client in the implementation identification.
		///              Required when nfsv41_implementation_id_name is set.
		///            </summary>
		[System.Xml.Serialization.XmlElement("nfsv41-implementation-id-time")]
		public int Nfsv41ImplementationIdTime
		{
			// An int cannot be null, so unlike its neighbours this value cannot express "not
			// given". Only whole seconds fit: 1262090338 is below the int maximum of 2147483647,
			// and the nanosecond part has no field.
			get {
				return this.Nfsv41ImplementationIdTimeField;
			}
			set {
				this.Nfsv41ImplementationIdTimeField = value;
			}
		}
		
		///<summary>
		///              This is used to number of slots that the server and client will be using on a given session
		///            </summary>
		[System.Xml.Serialization.XmlElement("nfsv4x-session-num-slots")]
		public System.Nullable<int> Nfsv4xSessionNumSlots
		{
			get {
				return this.Nfsv4xSessionNumSlotsField;
			}
			set {
				this.Nfsv4xSessionNumSlotsField = value;
				this.Nfsv4xSessionNumSlotsSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies the maximum bytes that clients can send in the NFSv4.x response will be cached on server.
		///              This option takes only values which are multiples of 1KB.
		///            </summary>
		[System.Xml.Serialization.XmlElement("nfsv4x-session-slot-reply-cache-size")]
		public System.Nullable<int> Nfsv4xSessionSlotReplyCacheSize
		{
			// The value must be a multiple of 1024 bytes: 4096 (4 KB) is valid and 4000 is not.
			// The setter does not check this.
			get {
				return this.Nfsv4xSessionSlotReplyCacheSizeField;
			}
			set {
				this.Nfsv4xSessionSlotReplyCacheSizeField = value;
				this.Nfsv4xSessionSlotReplyCacheSizeSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies the TCP/UDP port that NFS should use for the NLM service.
		///            </summary>
		[System.Xml.Serialization.XmlElement("nlm-port")]
		public System.Nullable<int> NlmPort
		{
			get {
				return this.NlmPortField;
			}
			set {
				this.NlmPortField = value;
				this.NlmPortSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies the TCP/UDP port that NFS should use for the NFS_NSM service.
		///            </summary>
		[System.Xml.Serialization.XmlElement("nsm-port")]
		public System.Nullable<int> NsmPort
		{
			get {
				return this.NsmPortField;
			}
			set {
				this.NsmPortField = value;
				this.NsmPortSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether to return effective permissions as overly permissive to the
		///              client when the Security-Style of the file system the contents are in is "NTFS"
		///              and the permissions are also defined by Mode bits. The default value is "false".
		///            </summary>
		[System.Xml.Serialization.XmlElement("ntacl-display-permissive-perms")]
		public System.Nullable<bool> NtaclDisplayPermissivePerms
		{
			get {
				return this.NtaclDisplayPermissivePermsField;
			}
			set {
				this.NtaclDisplayPermissivePermsField = value;
				this.NtaclDisplayPermissivePermsSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies if an NFS UNIX client can get/set file attributes on
		///              files/directories whose security-style is NTFS.
		///              The valid values for this setting are "use_export_policy",
		///              "ignore" and "fail".  "use_export_policy" means that an
		///              NFS client with Unix Users &amp; Groups get/set file attributes
		///              only when the export policy allows it.  "ignore" means that
		///              Unix Users &amp; Groups for security-style is ignored, and an
		///              NFS client with Unix Users &amp; Groups can get/set file attributes
		///              on files/directories whose security-style is NTFS/
		///              Unix Users &amp; Groups override any export policy. This is equivalent
		///              to setting the "ignore" value. "fail" means that Unix Users &amp; Groups
		///              for security-style gives precedence to export policy, and an NFS client
		///              with Unix Users &amp; Groups can get/set file attributes on
		///              files/directories whose security-style is NTFS only when the
		///              export policy allows it. If the policy does not allow it, the
		///              operation fails.
		///            </summary>
		[System.Xml.Serialization.XmlElement("ntfs-unix-security-ops")]
		public string NtfsUnixSecurityOps
		{
			get {
				return this.NtfsUnixSecurityOpsField;
			}
			set {
				this.NtfsUnixSecurityOpsField = value;
			}
		}
		
		///<summary>
		///              List of NFS Kerberos permitted encryption types. Valid values
		///              for this setting are "des", "des3", "aes-128", "aes-256".
		///              The default setting for this field is "des", "des3", and "aes-256".
		///              Setting this value will disable the types you are not specifying.
		///              For example, setting this will enable 'des3' and disable the other
		///              types:
		///              [des3]
		///            </summary>
		[System.Xml.Serialization.XmlArray("permitted-enc-types")]
		[System.Xml.Serialization.XmlArrayItem("string")]
		public string[] PermittedEncTypes
		{
			// Each entry is written as a string item inside permitted-enc-types, in array order.
			// Types left out of the list are disabled. A null array omits the whole element.
			get {
				return this.PermittedEncTypesField;
			}
			set {
				this.PermittedEncTypesField = value;
			}
		}
		
		///<summary>
		///              If set to true, return the nfs-service-object in the output.
		///              Default is true.
		///            </summary>
		[System.Xml.Serialization.XmlElement("return-record")]
		public System.Nullable<bool> ReturnRecord
		{
			// When this is false, the reply omits the record and NfsServiceCreateResult.Result
			// stays null. When it is left unassigned, the server default of true applies.
			get {
				return this.ReturnRecordField;
			}
			set {
				this.ReturnRecordField = value;
				this.ReturnRecordSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies the RPSSEC GSS context limit. The default value is "200000".
		///            </summary>
		[System.Xml.Serialization.XmlElement("rpcsec-ctx-high")]
		public System.Nullable<long> RpcsecCtxHigh
		{
			get {
				return this.RpcsecCtxHighField;
			}
			set {
				this.RpcsecCtxHighField = value;
				this.RpcsecCtxHighSpecified = true;
			}
		}
		
		///<summary>
		///              The  maximum  duration  (in  seconds)  of  inactivity  allowed  for  an
		///              RPCSEC_GSS  context. The default value is "3600".
		///            </summary>
		[System.Xml.Serialization.XmlElement("rpcsec-ctx-idle")]
		public System.Nullable<long> RpcsecCtxIdle
		{
			// The value is in seconds, so the default of 3600 is one hour of idle time.
			get {
				return this.RpcsecCtxIdleField;
			}
			set {
				this.RpcsecCtxIdleField = value;
				this.RpcsecCtxIdleSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies the TCP/UDP port that NFS should use for the RQUOTAD service.
		///            </summary>
		[System.Xml.Serialization.XmlElement("rquotad-port")]
		public System.Nullable<int> RquotadPort
		{
			get {
				return this.RquotadPortField;
			}
			set {
				this.RquotadPortField = value;
				this.RquotadPortSpecified = true;
			}
		}
		
		///<summary>
		///              Allows remote clients to mount access the server export path.
		///              Enabling this option allows the user to run the "showmount -e"
		///              command for the server. Disabling this option displays the
		///              "access denied"  errors when remote clients mount access the
		///              the export path on the server.
		///            </summary>
		[System.Xml.Serialization.XmlElement("showmount")]
		public System.Nullable<bool> Showmount
		{
			get {
				return this.ShowmountField;
			}
			set {
				this.ShowmountField = value;
				this.ShowmountSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies whether the users have to bypass the default
		///              operation for the root-owned files without the WRITE permission.
		///              Enabling this option allows a user having root privilges to bypass
		///              the default operation for the root-owned files without the WRITE permission.
		///              Disabling the option allows the user to follow the default operation
		///              for the root-owned files without the WRITE permission. For security reasons,
		///              we recommend you to disable this option.
		///            </summary>
		[System.Xml.Serialization.XmlElement("skip-root-owner-write-perm-check")]
		public System.Nullable<bool> SkipRootOwnerWritePermCheck
		{
			get {
				return this.SkipRootOwnerWritePermCheckField;
			}
			set {
				this.SkipRootOwnerWritePermCheckField = value;
				this.SkipRootOwnerWritePermCheckSpecified = true;
			}
		}
		
		/// <summary>
		/// Nothing is preset here, so a new request carries only the settings assigned afterwards.
		/// </summary>
		public NfsServiceCreate()
		{
		}
	}
	
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NfsServiceCreateResult : GaldaLor.ApiResult
	{
		private GaldaLor.Filer.Vserver.Nfs.NfsInfo ResultField;
		/// <summary>
		/// The XmlRoot on NfsInfo does not apply when it is nested. The object is read from the
		/// result element inside results.
		/// </summary>
		[System.Xml.Serialization.XmlElement("result")]
		public GaldaLor.Filer.Vserver.Nfs.NfsInfo Result
		{
			get {
				return this.ResultField;
			}
			set {
				this.ResultField = value;
			}
		}
		
		public NfsServiceCreateResult()
		{
		}
	}
}
