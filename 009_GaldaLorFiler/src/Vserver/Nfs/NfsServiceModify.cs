/*
 * Describes the nfs-service-modify request, a flat list of NFS service settings that the
 * XmlSerializer turns into one child element apiece, and its memberless NfsServiceModifyResult
 * reply read from a results element. Most settings are nullable bools, ints or longs, each paired
 * with a public XmlIgnore Specified flag. The setter stores the value and raises the flag, and
 * only raised flags put an element on the wire, so a request carries just the settings that were
 * assigned. The string settings and the permitted-enc-types array have no flag and are dropped
 * while null. Nfsv41ImplementationIdTime is the one non-nullable member.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nfs
{
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("nfs-service-modify")]
    public partial class NfsServiceModify : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Nfs.NfsServiceModifyResult>
    {
        /// <summary>
        /// Each backing field pairs with the public flag on the next line. The serializer consults
        /// the flag, not the field, so a field holding a value is still skipped while its flag is
        /// false.
        /// </summary>
        private bool? AuthSysExtendedGroupsField;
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
        private bool? EnableEjukeboxField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableEjukeboxSpecified;
        /// <summary>
        /// int? limit. Like the TTL fields, it cannot hold values above int.MaxValue, unlike the
        /// long? fields further down.
        /// </summary>
        private int? ExtendedGroupsLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExtendedGroupsLimitSpecified;
        private bool? IgnoreNtAclForRootField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreNtAclForRootSpecified;
        private bool? IsMountRootonlyEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMountRootonlyEnabledSpecified;
        private bool? IsNetgroupDnsDomainSearchField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNetgroupDnsDomainSearchSpecified;
        private bool? IsNfsAccessEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsAccessEnabledSpecified;
        private bool? IsNfsRootonlyEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsRootonlyEnabledSpecified;
        private bool? IsNfsv2EnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv2EnabledSpecified;
        private bool? IsNfsv3ConnectionDropEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv3ConnectionDropEnabledSpecified;
        private bool? IsNfsv3EnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv3EnabledSpecified;
        private bool? IsNfsv3FsidChangeEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv3FsidChangeEnabledSpecified;
        private bool? IsNfsv4FsidChangeEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv4FsidChangeEnabledSpecified;
        private bool? IsNfsv4NumericIdsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv4NumericIdsEnabledSpecified;
        private bool? IsNfsv40AclEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40AclEnabledSpecified;
        private bool? IsNfsv40EnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40EnabledSpecified;
        private bool? IsNfsv40MigrationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40MigrationEnabledSpecified;
        private bool? IsNfsv40ReadDelegationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40ReadDelegationEnabledSpecified;
        private bool? IsNfsv40ReferralsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40ReferralsEnabledSpecified;
        private bool? IsNfsv40ReqOpenConfirmEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40ReqOpenConfirmEnabledSpecified;
        private bool? IsNfsv40WriteDelegationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv40WriteDelegationEnabledSpecified;
        private bool? IsNfsv41AclEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41AclEnabledSpecified;
        private bool? IsNfsv41AclPreserveEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41AclPreserveEnabledSpecified;
        private bool? IsNfsv41EnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41EnabledSpecified;
        private bool? IsNfsv41MigrationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41MigrationEnabledSpecified;
        private bool? IsNfsv41PnfsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41PnfsEnabledSpecified;
        private bool? IsNfsv41ReadDelegationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41ReadDelegationEnabledSpecified;
        private bool? IsNfsv41ReferralsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41ReferralsEnabledSpecified;
        private bool? IsNfsv41StateProtectionEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41StateProtectionEnabledSpecified;
        private bool? IsNfsv41WriteDelegationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfsv41WriteDelegationEnabledSpecified;
        private bool? IsV3MsDosClientEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsV3MsDosClientEnabledSpecified;
        private bool? IsValidateQtreeExportEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsValidateQtreeExportEnabledSpecified;
        private bool? IsVstorageEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVstorageEnabledSpecified;
        private bool? MapUnknownUidToDefaultWindowsUserField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MapUnknownUidToDefaultWindowsUserSpecified;
        /// <summary>
        /// The four port settings (mountd, nlm, nsm and rquotad) each get an int? field and their
        /// own flag, and none of them share state.
        /// </summary>
        private int? MountdPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MountdPortSpecified;
        /// <summary>
        /// Strings such as this one carry no flag, so their presence in the request depends only on
        /// being non-null.
        /// </summary>
        private string NameServiceLookupProtocolField;
        private bool? NetgroupTrustAnyNsSwitchNoMatchField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NetgroupTrustAnyNsSwitchNoMatchSpecified;
        private int? Nfsv4AclMaxAcesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4AclMaxAcesSpecified;
        /// <summary>
        /// Grace and lease seconds use long?, as do the two rpcsec-ctx fields; the other nullable
        /// numeric settings use int?.
        /// </summary>
        private long? Nfsv4GraceSecondsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4GraceSecondsSpecified;
        private string Nfsv4IdDomainField;
        private long? Nfsv4LeaseSecondsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4LeaseSecondsSpecified;
        private string Nfsv41ImplementationIdDomainField;
        private string Nfsv41ImplementationIdNameField;
        /// <summary>
        /// The only value-type backing field here that has neither a nullable wrapper nor a
        /// Specified flag. It holds 0 until assigned.
        /// </summary>
        private int Nfsv41ImplementationIdTimeField;
        private int? Nfsv4xSessionNumSlotsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4xSessionNumSlotsSpecified;
        private int? Nfsv4xSessionSlotReplyCacheSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Nfsv4xSessionSlotReplyCacheSizeSpecified;
        private int? NlmPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NlmPortSpecified;
        private int? NsmPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NsmPortSpecified;
        private bool? NtaclDisplayPermissivePermsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NtaclDisplayPermissivePermsSpecified;
        private string NtfsUnixSecurityOpsField;
        /// <summary>
        /// Array backing field with no flag; null omits permitted-enc-types entirely.
        /// </summary>
        private string[] PermittedEncTypesField;
        private long? RpcsecCtxHighField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpcsecCtxHighSpecified;
        private long? RpcsecCtxIdleField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpcsecCtxIdleSpecified;
        private int? RquotadPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RquotadPortSpecified;
        private bool? ShowmountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShowmountSpecified;
        private bool? SkipRootOwnerWritePermCheckField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SkipRootOwnerWritePermCheckSpecified;
        /// <summary>
        /// AuthSysExtendedGroups = true sets both the field and the flag, giving
        /// &lt;auth-sys-extended-groups&gt;true&lt;/auth-sys-extended-groups&gt;. The serializer
        /// writes bools in lowercase.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("auth-sys-extended-groups")]
        public bool? AuthSysExtendedGroups
        {
            get
            {
                return this.AuthSysExtendedGroupsField;
            }
            set
            {
                this.AuthSysExtendedGroupsField = value;
                this.AuthSysExtendedGroupsSpecified = true;
            }
        }

        /// <summary>
        /// int? accepts values only up to int.MaxValue. For example, CachedCredNegativeTtl = 120
        /// stores 120 and raises CachedCredNegativeTtlSpecified, so cached-cred-negative-ttl is
        /// sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("cached-cred-negative-ttl")]
        public int? CachedCredNegativeTtl
        {
            get
            {
                return this.CachedCredNegativeTtlField;
            }
            set
            {
                this.CachedCredNegativeTtlField = value;
                this.CachedCredNegativeTtlSpecified = true;
            }
        }

        /// <summary>
        /// Independent of the negative TTL. Setting one raises only its own flag, so a request can
        /// change the positive TTL alone.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("cached-cred-positive-ttl")]
        public int? CachedCredPositiveTtl
        {
            get
            {
                return this.CachedCredPositiveTtlField;
            }
            set
            {
                this.CachedCredPositiveTtlField = value;
                this.CachedCredPositiveTtlSpecified = true;
            }
        }

        /// <summary>
        /// Same flag rule as the other TTLs. Assigning null still raises
        /// CachedTransientErrTtlSpecified, and the flag does not turn back off on its own.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("cached-transient-err-ttl")]
        public int? CachedTransientErrTtl
        {
            get
            {
                return this.CachedTransientErrTtlField;
            }
            set
            {
                this.CachedTransientErrTtlField = value;
                this.CachedTransientErrTtlSpecified = true;
            }
        }

        /// <summary>
        /// Plain string with no flag. Any non-null text is written as chown-mode, and no allowed
        /// values are checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("chown-mode")]
        public string ChownMode
        {
            get
            {
                return this.ChownModeField;
            }
            set
            {
                this.ChownModeField = value;
            }
        }

        /// <summary>
        /// Sent verbatim when non-null. This class does not tie it to DefaultWindowsUser, so either
        /// may be set without the other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("default-windows-group")]
        public string DefaultWindowsGroup
        {
            get
            {
                return this.DefaultWindowsGroupField;
            }
            set
            {
                this.DefaultWindowsGroupField = value;
            }
        }

        /// <summary>
        /// Null leaves default-windows-user out of the request, while an empty string still writes
        /// an empty element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("default-windows-user")]
        public string DefaultWindowsUser
        {
            get
            {
                return this.DefaultWindowsUserField;
            }
            set
            {
                this.DefaultWindowsUserField = value;
            }
        }

        /// <summary>
        /// EnableEjukebox = false is a real change, not an omission: the flag goes true and
        /// &lt;enable-ejukebox&gt;false&lt;/enable-ejukebox&gt; is written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("enable-ejukebox")]
        public bool? EnableEjukebox
        {
            get
            {
                return this.EnableEjukeboxField;
            }
            set
            {
                this.EnableEjukeboxField = value;
                this.EnableEjukeboxSpecified = true;
            }
        }

        /// <summary>
        /// Stored as int? with no range check here, so values such as 0 or negatives are passed
        /// through as given once the flag is raised.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("extended-groups-limit")]
        public int? ExtendedGroupsLimit
        {
            get
            {
                return this.ExtendedGroupsLimitField;
            }
            set
            {
                this.ExtendedGroupsLimitField = value;
                this.ExtendedGroupsLimitSpecified = true;
            }
        }

        /// <summary>
        /// Like every flagged bool here, the getter returns the stored value even while
        /// IgnoreNtAclForRootSpecified is false. Reading it therefore does not reveal whether it
        /// will be sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ignore-nt-acl-for-root")]
        public bool? IgnoreNtAclForRoot
        {
            get
            {
                return this.IgnoreNtAclForRootField;
            }
            set
            {
                this.IgnoreNtAclForRootField = value;
                this.IgnoreNtAclForRootSpecified = true;
            }
        }

        /// <summary>
        /// To stop sending a value already set, assign IsMountRootonlyEnabledSpecified = false
        /// after the setter has run. Reassigning the property would raise the flag again.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-mount-rootonly-enabled")]
        public bool? IsMountRootonlyEnabled
        {
            get
            {
                return this.IsMountRootonlyEnabledField;
            }
            set
            {
                this.IsMountRootonlyEnabledField = value;
                this.IsMountRootonlyEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Stored and flagged independently of NetgroupTrustAnyNsSwitchNoMatch; no check here keeps
        /// the two consistent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-netgroup-dns-domain-search")]
        public bool? IsNetgroupDnsDomainSearch
        {
            get
            {
                return this.IsNetgroupDnsDomainSearchField;
            }
            set
            {
                this.IsNetgroupDnsDomainSearchField = value;
                this.IsNetgroupDnsDomainSearchSpecified = true;
            }
        }

        /// <summary>
        /// A request built only with IsNfsAccessEnabled = true serializes just this element among
        /// the flagged settings, since every other flag stays false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfs-access-enabled")]
        public bool? IsNfsAccessEnabled
        {
            get
            {
                return this.IsNfsAccessEnabledField;
            }
            set
            {
                this.IsNfsAccessEnabledField = value;
                this.IsNfsAccessEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Distinct from IsMountRootonlyEnabled. Each has its own element name and flag, so setting
        /// one leaves the other out of the request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfs-rootonly-enabled")]
        public bool? IsNfsRootonlyEnabled
        {
            get
            {
                return this.IsNfsRootonlyEnabledField;
            }
            set
            {
                this.IsNfsRootonlyEnabledField = value;
                this.IsNfsRootonlyEnabledSpecified = true;
            }
        }

        /// <summary>
        /// The per-version switches for nfsv2, nfsv3, nfsv40 and nfsv41 are separate properties.
        /// IsNfsv2Enabled = false writes only
        /// &lt;is-nfsv2-enabled&gt;false&lt;/is-nfsv2-enabled&gt; and touches no other field or
        /// flag.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv2-enabled")]
        public bool? IsNfsv2Enabled
        {
            get
            {
                return this.IsNfsv2EnabledField;
            }
            set
            {
                this.IsNfsv2EnabledField = value;
                this.IsNfsv2EnabledSpecified = true;
            }
        }

        /// <summary>
        /// Any assignment raises the flag, including null. Reset
        /// IsNfsv3ConnectionDropEnabledSpecified by hand if the element should be left out after
        /// such an assignment.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv3-connection-drop-enabled")]
        public bool? IsNfsv3ConnectionDropEnabled
        {
            get
            {
                return this.IsNfsv3ConnectionDropEnabledField;
            }
            set
            {
                this.IsNfsv3ConnectionDropEnabledField = value;
                this.IsNfsv3ConnectionDropEnabledSpecified = true;
            }
        }

        /// <summary>
        /// During deserialization the serializer calls this setter for an is-nfsv3-enabled element,
        /// so on a fresh object the flag ends up true exactly when the element was present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv3-enabled")]
        public bool? IsNfsv3Enabled
        {
            get
            {
                return this.IsNfsv3EnabledField;
            }
            set
            {
                this.IsNfsv3EnabledField = value;
                this.IsNfsv3EnabledSpecified = true;
            }
        }

        /// <summary>
        /// Separate from the v4 counterpart below. Both can be set in one request, each controlled
        /// by its own flag.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv3-fsid-change-enabled")]
        public bool? IsNfsv3FsidChangeEnabled
        {
            get
            {
                return this.IsNfsv3FsidChangeEnabledField;
            }
            set
            {
                this.IsNfsv3FsidChangeEnabledField = value;
                this.IsNfsv3FsidChangeEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Mirrors IsNfsv3FsidChangeEnabled for the is-nfsv4-fsid-change-enabled element. Leaving
        /// it unassigned keeps its flag false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv4-fsid-change-enabled")]
        public bool? IsNfsv4FsidChangeEnabled
        {
            get
            {
                return this.IsNfsv4FsidChangeEnabledField;
            }
            set
            {
                this.IsNfsv4FsidChangeEnabledField = value;
                this.IsNfsv4FsidChangeEnabledSpecified = true;
            }
        }

        /// <summary>
        /// True or false is sent only after assignment. A new NfsServiceModify starts with this
        /// flag false and this field null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv4-numeric-ids-enabled")]
        public bool? IsNfsv4NumericIdsEnabled
        {
            get
            {
                return this.IsNfsv4NumericIdsEnabledField;
            }
            set
            {
                this.IsNfsv4NumericIdsEnabledField = value;
                this.IsNfsv4NumericIdsEnabledSpecified = true;
            }
        }

        /// <summary>
        /// First of the nfsv40 group. Each member of that group maps to an is-nfsv40 element and
        /// follows the same value-plus-flag rule.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv40-acl-enabled")]
        public bool? IsNfsv40AclEnabled
        {
            get
            {
                return this.IsNfsv40AclEnabledField;
            }
            set
            {
                this.IsNfsv40AclEnabledField = value;
                this.IsNfsv40AclEnabledSpecified = true;
            }
        }

        /// <summary>
        /// The element name comes only from the attribute string. Renaming the property leaves the
        /// wire name is-nfsv40-enabled unchanged, but editing the string changes it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv40-enabled")]
        public bool? IsNfsv40Enabled
        {
            get
            {
                return this.IsNfsv40EnabledField;
            }
            set
            {
                this.IsNfsv40EnabledField = value;
                this.IsNfsv40EnabledSpecified = true;
            }
        }

        /// <summary>
        /// Assigning twice keeps the last value; the flag simply stays true after the first set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv40-migration-enabled")]
        public bool? IsNfsv40MigrationEnabled
        {
            get
            {
                return this.IsNfsv40MigrationEnabledField;
            }
            set
            {
                this.IsNfsv40MigrationEnabledField = value;
                this.IsNfsv40MigrationEnabledSpecified = true;
            }
        }

        /// <summary>
        /// The read and write delegation settings are separate members with separate flags.
        /// IsNfsv40ReadDelegationEnabled = true alone sends only the read setting.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv40-read-delegation-enabled")]
        public bool? IsNfsv40ReadDelegationEnabled
        {
            get
            {
                return this.IsNfsv40ReadDelegationEnabledField;
            }
            set
            {
                this.IsNfsv40ReadDelegationEnabledField = value;
                this.IsNfsv40ReadDelegationEnabledSpecified = true;
            }
        }

        /// <summary>
        /// A null assignment still raises IsNfsv40ReferralsEnabledSpecified, so a null here does
        /// not by itself keep the element out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv40-referrals-enabled")]
        public bool? IsNfsv40ReferralsEnabled
        {
            get
            {
                return this.IsNfsv40ReferralsEnabledField;
            }
            set
            {
                this.IsNfsv40ReferralsEnabledField = value;
                this.IsNfsv40ReferralsEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Serialized under is-nfsv40-req-open-confirm-enabled. The getter does no defaulting, so
        /// it reports null until the property is assigned or deserialized.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv40-req-open-confirm-enabled")]
        public bool? IsNfsv40ReqOpenConfirmEnabled
        {
            get
            {
                return this.IsNfsv40ReqOpenConfirmEnabledField;
            }
            set
            {
                this.IsNfsv40ReqOpenConfirmEnabledField = value;
                this.IsNfsv40ReqOpenConfirmEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Counterpart of the read-delegation member above. Flags are not shared, so each must be
        /// set for it to be sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv40-write-delegation-enabled")]
        public bool? IsNfsv40WriteDelegationEnabled
        {
            get
            {
                return this.IsNfsv40WriteDelegationEnabledField;
            }
            set
            {
                this.IsNfsv40WriteDelegationEnabledField = value;
                this.IsNfsv40WriteDelegationEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Begins the nfsv41 group. It parallels the nfsv40 group with its own elements and flags,
        /// and adds acl-preserve, pnfs and state-protection members that the nfsv40 group lacks.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv41-acl-enabled")]
        public bool? IsNfsv41AclEnabled
        {
            get
            {
                return this.IsNfsv41AclEnabledField;
            }
            set
            {
                this.IsNfsv41AclEnabledField = value;
                this.IsNfsv41AclEnabledSpecified = true;
            }
        }

        /// <summary>
        /// No link to IsNfsv41AclEnabled is enforced here, so the two may be sent together,
        /// separately, or not at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv41-acl-preserve-enabled")]
        public bool? IsNfsv41AclPreserveEnabled
        {
            get
            {
                return this.IsNfsv41AclPreserveEnabledField;
            }
            set
            {
                this.IsNfsv41AclPreserveEnabledField = value;
                this.IsNfsv41AclPreserveEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Controls is-nfsv41-enabled only. Setting it does not change IsNfsv40Enabled, whose flag
        /// stays as it was.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv41-enabled")]
        public bool? IsNfsv41Enabled
        {
            get
            {
                return this.IsNfsv41EnabledField;
            }
            set
            {
                this.IsNfsv41EnabledField = value;
                this.IsNfsv41EnabledSpecified = true;
            }
        }

        /// <summary>
        /// For example, IsNfsv41MigrationEnabled = false sends
        /// &lt;is-nfsv41-migration-enabled&gt;false&lt;/is-nfsv41-migration-enabled&gt;, while
        /// never touching the property sends nothing for this setting.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv41-migration-enabled")]
        public bool? IsNfsv41MigrationEnabled
        {
            get
            {
                return this.IsNfsv41MigrationEnabledField;
            }
            set
            {
                this.IsNfsv41MigrationEnabledField = value;
                this.IsNfsv41MigrationEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Has no nfsv40 counterpart but uses the same value-plus-flag handling as its neighbours.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv41-pnfs-enabled")]
        public bool? IsNfsv41PnfsEnabled
        {
            get
            {
                return this.IsNfsv41PnfsEnabledField;
            }
            set
            {
                this.IsNfsv41PnfsEnabledField = value;
                this.IsNfsv41PnfsEnabledSpecified = true;
            }
        }

        /// <summary>
        /// The flag becomes true on assignment and stays true for the object's lifetime unless code
        /// clears IsNfsv41ReadDelegationEnabledSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv41-read-delegation-enabled")]
        public bool? IsNfsv41ReadDelegationEnabled
        {
            get
            {
                return this.IsNfsv41ReadDelegationEnabledField;
            }
            set
            {
                this.IsNfsv41ReadDelegationEnabledField = value;
                this.IsNfsv41ReadDelegationEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Independent of IsNfsv40ReferralsEnabled, so a request can set one version's referral
        /// setting and leave the other absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv41-referrals-enabled")]
        public bool? IsNfsv41ReferralsEnabled
        {
            get
            {
                return this.IsNfsv41ReferralsEnabledField;
            }
            set
            {
                this.IsNfsv41ReferralsEnabledField = value;
                this.IsNfsv41ReferralsEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Another member found only in the nfsv41 group; its element is
        /// is-nfsv41-state-protection-enabled.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv41-state-protection-enabled")]
        public bool? IsNfsv41StateProtectionEnabled
        {
            get
            {
                return this.IsNfsv41StateProtectionEnabledField;
            }
            set
            {
                this.IsNfsv41StateProtectionEnabledField = value;
                this.IsNfsv41StateProtectionEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Ends the nfsv41 group. This member and the nfsv41 read-delegation member must each be
        /// set separately for both to be sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-nfsv41-write-delegation-enabled")]
        public bool? IsNfsv41WriteDelegationEnabled
        {
            get
            {
                return this.IsNfsv41WriteDelegationEnabledField;
            }
            set
            {
                this.IsNfsv41WriteDelegationEnabledField = value;
                this.IsNfsv41WriteDelegationEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Serialized as is-v3-ms-dos-client-enabled. The wire name comes only from the attribute
        /// string, not from the property name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-v3-ms-dos-client-enabled")]
        public bool? IsV3MsDosClientEnabled
        {
            get
            {
                return this.IsV3MsDosClientEnabledField;
            }
            set
            {
                this.IsV3MsDosClientEnabledField = value;
                this.IsV3MsDosClientEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Assigning true raises IsValidateQtreeExportEnabledSpecified. The setter does nothing
        /// else, so no other setting is implied.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-validate-qtree-export-enabled")]
        public bool? IsValidateQtreeExportEnabled
        {
            get
            {
                return this.IsValidateQtreeExportEnabledField;
            }
            set
            {
                this.IsValidateQtreeExportEnabledField = value;
                this.IsValidateQtreeExportEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Nullable bool with a flag; if left untouched, neither the value nor the element appears.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-vstorage-enabled")]
        public bool? IsVstorageEnabled
        {
            get
            {
                return this.IsVstorageEnabledField;
            }
            set
            {
                this.IsVstorageEnabledField = value;
                this.IsVstorageEnabledSpecified = true;
            }
        }

        /// <summary>
        /// No dependency on DefaultWindowsUser is checked here, so setting this alone sends only
        /// map-unknown-uid-to-default-windows-user.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("map-unknown-uid-to-default-windows-user")]
        public bool? MapUnknownUidToDefaultWindowsUser
        {
            get
            {
                return this.MapUnknownUidToDefaultWindowsUserField;
            }
            set
            {
                this.MapUnknownUidToDefaultWindowsUserField = value;
                this.MapUnknownUidToDefaultWindowsUserSpecified = true;
            }
        }

        /// <summary>
        /// The port settings are plain int? with no range check. MountdPort = 70000 would be stored
        /// and, once flagged, written as is.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("mountd-port")]
        public int? MountdPort
        {
            get
            {
                return this.MountdPortField;
            }
            set
            {
                this.MountdPortField = value;
                this.MountdPortSpecified = true;
            }
        }

        /// <summary>
        /// Free-form string with no flag. Null drops name-service-lookup-protocol, while any
        /// non-null value is sent without checks.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("name-service-lookup-protocol")]
        public string NameServiceLookupProtocol
        {
            get
            {
                return this.NameServiceLookupProtocolField;
            }
            set
            {
                this.NameServiceLookupProtocolField = value;
            }
        }

        /// <summary>
        /// Setting false is sent as false; only leaving the property unassigned keeps
        /// netgroup-trust-any-ns-switch-no-match out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("netgroup-trust-any-ns-switch-no-match")]
        public bool? NetgroupTrustAnyNsSwitchNoMatch
        {
            get
            {
                return this.NetgroupTrustAnyNsSwitchNoMatchField;
            }
            set
            {
                this.NetgroupTrustAnyNsSwitchNoMatchField = value;
                this.NetgroupTrustAnyNsSwitchNoMatchSpecified = true;
            }
        }

        /// <summary>
        /// int? count. Nfsv4AclMaxAces = 400 stores 400, raises the flag, and writes
        /// &lt;nfsv4-acl-max-aces&gt;400&lt;/nfsv4-acl-max-aces&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("nfsv4-acl-max-aces")]
        public int? Nfsv4AclMaxAces
        {
            get
            {
                return this.Nfsv4AclMaxAcesField;
            }
            set
            {
                this.Nfsv4AclMaxAcesField = value;
                this.Nfsv4AclMaxAcesSpecified = true;
            }
        }

        /// <summary>
        /// Declared long? rather than int?, so values beyond int.MaxValue are representable; the
        /// flag rule is unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("nfsv4-grace-seconds")]
        public long? Nfsv4GraceSeconds
        {
            get
            {
                return this.Nfsv4GraceSecondsField;
            }
            set
            {
                this.Nfsv4GraceSecondsField = value;
                this.Nfsv4GraceSecondsSpecified = true;
            }
        }

        /// <summary>
        /// String with no flag. An empty string still produces an empty nfsv4-id-domain element,
        /// unlike null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("nfsv4-id-domain")]
        public string Nfsv4IdDomain
        {
            get
            {
                return this.Nfsv4IdDomainField;
            }
            set
            {
                this.Nfsv4IdDomainField = value;
            }
        }

        /// <summary>
        /// long? like the grace setting. The two are independent here, so no relation between their
        /// values is enforced.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("nfsv4-lease-seconds")]
        public long? Nfsv4LeaseSeconds
        {
            get
            {
                return this.Nfsv4LeaseSecondsField;
            }
            set
            {
                this.Nfsv4LeaseSecondsField = value;
                this.Nfsv4LeaseSecondsSpecified = true;
            }
        }

        /// <summary>
        /// One of three nfsv41-implementation-id members. This one and the name member are strings,
        /// dropped when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("nfsv41-implementation-id-domain")]
        public string Nfsv41ImplementationIdDomain
        {
            get
            {
                return this.Nfsv41ImplementationIdDomainField;
            }
            set
            {
                this.Nfsv41ImplementationIdDomainField = value;
            }
        }

        /// <summary>
        /// Sent verbatim when non-null; nothing in the class requires it to accompany the domain or
        /// time member.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("nfsv41-implementation-id-name")]
        public string Nfsv41ImplementationIdName
        {
            get
            {
                return this.Nfsv41ImplementationIdNameField;
            }
            set
            {
                this.Nfsv41ImplementationIdNameField = value;
            }
        }

        /// <summary>
        /// Non-nullable int with no Specified flag. Its getter returns 0 until assigned, and this
        /// class has no flag to leave nfsv41-implementation-id-time out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("nfsv41-implementation-id-time")]
        public int Nfsv41ImplementationIdTime
        {
            get
            {
                return this.Nfsv41ImplementationIdTimeField;
            }
            set
            {
                this.Nfsv41ImplementationIdTimeField = value;
            }
        }

        /// <summary>
        /// int? slot count with a flag. For example, 180 becomes
        /// &lt;nfsv4x-session-num-slots&gt;180&lt;/nfsv4x-session-num-slots&gt; once assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("nfsv4x-session-num-slots")]
        public int? Nfsv4xSessionNumSlots
        {
            get
            {
                return this.Nfsv4xSessionNumSlotsField;
            }
            set
            {
                this.Nfsv4xSessionNumSlotsField = value;
                this.Nfsv4xSessionNumSlotsSpecified = true;
            }
        }

        /// <summary>
        /// Separate from the slot count: setting either one leaves the other's flag untouched.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("nfsv4x-session-slot-reply-cache-size")]
        public int? Nfsv4xSessionSlotReplyCacheSize
        {
            get
            {
                return this.Nfsv4xSessionSlotReplyCacheSizeField;
            }
            set
            {
                this.Nfsv4xSessionSlotReplyCacheSizeField = value;
                this.Nfsv4xSessionSlotReplyCacheSizeSpecified = true;
            }
        }

        /// <summary>
        /// Same unchecked int? handling as MountdPort; the flag alone decides whether nlm-port is
        /// sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("nlm-port")]
        public int? NlmPort
        {
            get
            {
                return this.NlmPortField;
            }
            set
            {
                this.NlmPortField = value;
                this.NlmPortSpecified = true;
            }
        }

        /// <summary>
        /// Independent of NlmPort; each port member needs its own assignment to appear in the
        /// request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("nsm-port")]
        public int? NsmPort
        {
            get
            {
                return this.NsmPortField;
            }
            set
            {
                this.NsmPortField = value;
                this.NsmPortSpecified = true;
            }
        }

        /// <summary>
        /// Bool with a flag; reading it before assignment gives null rather than false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ntacl-display-permissive-perms")]
        public bool? NtaclDisplayPermissivePerms
        {
            get
            {
                return this.NtaclDisplayPermissivePermsField;
            }
            set
            {
                this.NtaclDisplayPermissivePermsField = value;
                this.NtaclDisplayPermissivePermsSpecified = true;
            }
        }

        /// <summary>
        /// Unflagged string like ChownMode; its text is not validated here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ntfs-unix-security-ops")]
        public string NtfsUnixSecurityOps
        {
            get
            {
                return this.NtfsUnixSecurityOpsField;
            }
            set
            {
                this.NtfsUnixSecurityOpsField = value;
            }
        }

        /// <summary>
        /// XmlArrayItem("string") makes PermittedEncTypes = {"x","y"} serialize as
        /// &lt;permitted-enc-types&gt;&lt;string&gt;x&lt;/string&gt;&lt;string&gt;y&lt;/string&gt;&lt;/permitted-enc-types&gt;,
        /// and null omits the element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("string")]
        [System.Xml.Serialization.XmlArrayAttribute("permitted-enc-types")]
        public string[] PermittedEncTypes
        {
            get
            {
                return this.PermittedEncTypesField;
            }
            set
            {
                this.PermittedEncTypesField = value;
            }
        }

        /// <summary>
        /// long? limit with a flag. It is paired by name with RpcsecCtxIdle but stored and sent
        /// separately.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("rpcsec-ctx-high")]
        public long? RpcsecCtxHigh
        {
            get
            {
                return this.RpcsecCtxHighField;
            }
            set
            {
                this.RpcsecCtxHighField = value;
                this.RpcsecCtxHighSpecified = true;
            }
        }

        /// <summary>
        /// Independent long? with its own flag; the class does not compare it with RpcsecCtxHigh.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("rpcsec-ctx-idle")]
        public long? RpcsecCtxIdle
        {
            get
            {
                return this.RpcsecCtxIdleField;
            }
            set
            {
                this.RpcsecCtxIdleField = value;
                this.RpcsecCtxIdleSpecified = true;
            }
        }

        /// <summary>
        /// The last of the unchecked int? ports; assigning it raises RquotadPortSpecified
        /// regardless of the value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("rquotad-port")]
        public int? RquotadPort
        {
            get
            {
                return this.RquotadPortField;
            }
            set
            {
                this.RquotadPortField = value;
                this.RquotadPortSpecified = true;
            }
        }

        /// <summary>
        /// Showmount = true writes &lt;showmount&gt;true&lt;/showmount&gt;; if unassigned, the
        /// element is absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("showmount")]
        public bool? Showmount
        {
            get
            {
                return this.ShowmountField;
            }
            set
            {
                this.ShowmountField = value;
                this.ShowmountSpecified = true;
            }
        }

        /// <summary>
        /// Last flagged setting. Like the rest, its flag stays true after assignment until code
        /// clears it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("skip-root-owner-write-perm-check")]
        public bool? SkipRootOwnerWritePermCheck
        {
            get
            {
                return this.SkipRootOwnerWritePermCheckField;
            }
            set
            {
                this.SkipRootOwnerWritePermCheckField = value;
                this.SkipRootOwnerWritePermCheckSpecified = true;
            }
        }
    }

    /// <summary>
    /// Reply type read from a results element. It declares nothing, so only ApiResult members come
    /// back.
    /// </summary>
    [XmlRoot("results")]
    public class NfsServiceModifyResult : ApiResult
    {
    }
}
