/*
 * Maps two NFS shapes to XML: an nfs-status request with no children, answered by a result holding
 * two tri-state flags, and an nfs-info record of NFS settings tagged with a vserver name. In the
 * record nearly every boolean and number is nullable and paired with a public, XmlIgnore'd
 * Specified field; XmlSerializer writes such an element only while that field is true and sets it
 * when the element is read, and the matching setter raises it too. Strings and the one array are
 * written only when non-null. Nfsv41ImplementationIdTime has neither mechanism, so it is always
 * written.
 */
namespace GaldaLor.Filer.Vserver.Nfs
{
    using System = global::System;

    /// <summary>
    /// Has no members, so serializing it writes only an empty nfs-status root; the generic argument
    /// ties it to NfsStatusResult as its reply type.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("nfs-status")]
    public class NfsStatus : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Nfs.NfsStatusResult>
    {

    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NfsStatusResult : ApiResult
    {
        /// <summary>
        /// Filled from is-drained in the results reply; it stays null when the reply lacks that
        /// element, which is distinct from a reported false.
        /// </summary>
        private bool? IsDrainedField;
        /// <summary>
        /// Same rule for is-enabled: check HasValue before reading Value, because Value throws
        /// InvalidOperationException on the null left by a reply without the element.
        /// </summary>
        private bool? IsEnabledField;
        [System.Xml.Serialization.XmlElement("is-drained")]
        public bool? IsDrained
        {
            get
            {
                return this.IsDrainedField;
            }
            set
            {
                this.IsDrainedField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("is-enabled")]
        public bool? IsEnabled
        {
            get
            {
                return this.IsEnabledField;
            }
            set
            {
                this.IsEnabledField = value;
            }
        }
    }


    [System.Xml.Serialization.XmlRootAttribute("nfs-info")]
    public partial class NfsInfo : GaldaLor.NaSerializable
    {
        /// <summary>
        /// The nullable type lets the record hold an unknown state for auth-sys-extended-groups
        /// separately from an explicit false.
        /// </summary>
        private bool? AuthSysExtendedGroupsField;
        /// <summary>
        /// The first of the Specified switches; XmlSerializer pairs it with AuthSysExtendedGroups
        /// through the member-name-plus-Specified naming rule, and XmlIgnore keeps the switch
        /// itself from becoming an element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AuthSysExtendedGroupsSpecified;
        private int? CachedCredNegativeTtlField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CachedCredNegativeTtlSpecified;
        private int? CachedCredPositiveTtlField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CachedCredPositiveTtlSpecified;
        private int? CachedTransientErrTtlField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CachedTransientErrTtlSpecified;
        /// <summary>
        /// String settings have no switch: null alone keeps chown-mode and the other string
        /// elements out of the output, while an empty string still writes an empty element.
        /// </summary>
        private string ChownModeField;
        private string DefaultWindowsGroupField;
        private string DefaultWindowsUserField;
        private bool? EnableEjukeboxField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableEjukeboxSpecified;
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
        private bool? IsQtreeExportEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsQtreeExportEnabledSpecified;
        private bool? IsV3MsDosClientEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsV3MsDosClientEnabledSpecified;
        private bool? IsValidateQtreeExportEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsValidateQtreeExportEnabledSpecified;
        private bool? IsVstorageEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVstorageEnabledSpecified;
        private bool? MapUnknownUidToDefaultWindowsUserField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MapUnknownUidToDefaultWindowsUserSpecified;
        private int? MountdPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MountdPortSpecified;
        private string NameServiceLookupProtocolField;
        private bool? NetgroupTrustAnyNsSwitchNoMatchField;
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
        /// <summary>
        /// Plain int with no Specified switch, so nfsv41-implementation-id-time is serialized on
        /// every write, as 0 when it was never assigned.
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
        /// Null omits the permitted-enc-types wrapper entirely; an empty array writes the wrapper
        /// with no string items inside.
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
        private int? ShowmountTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShowmountTimestampSpecified;
        private bool? SkipRootOwnerWritePermCheckField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SkipRootOwnerWritePermCheckSpecified;
        private string VserverField;
        /// <summary>
        /// Written as lower-case true or false; on reading, XmlConvert also accepts 1 and 0, so a
        /// reply value of 1 yields true with the switch raised.
        /// </summary>
        [System.Xml.Serialization.XmlElement("auth-sys-extended-groups")]
        public bool? AuthSysExtendedGroups
        {
            get
            {
                return this.AuthSysExtendedGroupsField;
            }
            set
            {
                this.AuthSysExtendedGroupsField = value;
                // Raising the switch here is what makes a value assigned in code reach the output;
                // it is raised for null as well, so it records that the setter ran rather than
                // that a value exists, and clearing the public field drops the element again.
                this.AuthSysExtendedGroupsSpecified = true;
            }
        }

        /// <summary>
        /// Any Int32 is accepted without a range check; assigning 7200 writes
        /// &lt;cached-cred-negative-ttl&gt;7200&lt;/cached-cred-negative-ttl&gt;, while a reply
        /// value above 2147483647 makes deserialization throw instead of wrapping.
        /// </summary>
        [System.Xml.Serialization.XmlElement("cached-cred-negative-ttl")]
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
        /// Set independently of the negative value: assigning only CachedCredPositiveTtl leaves
        /// CachedCredNegativeTtlSpecified false, so only the positive element is sent.
        /// </summary>
        [System.Xml.Serialization.XmlElement("cached-cred-positive-ttl")]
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
        /// Same Int32 mapping under cached-transient-err-ttl; an assigned 0 is a real value and is
        /// written, unlike an unassigned property, which is skipped.
        /// </summary>
        [System.Xml.Serialization.XmlElement("cached-transient-err-ttl")]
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
        /// No switch and no validation: whatever text is assigned is written verbatim, without
        /// being checked against any list of allowed values.
        /// </summary>
        [System.Xml.Serialization.XmlElement("chown-mode")]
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
        /// The default group and user are independent strings; assigning one does not cause the
        /// other to be written.
        /// </summary>
        [System.Xml.Serialization.XmlElement("default-windows-group")]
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

        [System.Xml.Serialization.XmlElement("default-windows-user")]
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
        /// This one maps to enable-ejukebox rather than an is-* name; the serializer pairs the
        /// switch by property name, EnableEjukeboxSpecified, not by element name.
        /// </summary>
        [System.Xml.Serialization.XmlElement("enable-ejukebox")]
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
        /// No bounds are enforced here; a negative or very large Int32 is written exactly as given
        /// and is not rejected by this class.
        /// </summary>
        [System.Xml.Serialization.XmlElement("extended-groups-limit")]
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
        /// Tri-state: null with the switch off omits ignore-nt-acl-for-root, while an assigned
        /// false is written as false.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ignore-nt-acl-for-root")]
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
        /// A record read from a reply has the switch raised for each element that was present, so
        /// serializing that same object sends those settings back unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-mount-rootonly-enabled")]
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
        /// The element name is-netgroup-dns-domain-search has no enabled suffix, unlike most
        /// neighbours; the attribute string, not the property name, decides what is read and
        /// written.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-netgroup-dns-domain-search")]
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
        /// When a reply omits is-nfs-access-enabled, both the value and IsNfsAccessEnabledSpecified
        /// stay at their defaults, null and false.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfs-access-enabled")]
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
        /// The mount and NFS rootonly flags are separate elements with separate switches; neither
        /// implies or sets the other in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfs-rootonly-enabled")]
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
        /// Reading is-nfsv2-enabled as false gives false with the switch raised, while a missing
        /// element gives null with the switch still false, so the two cases stay distinguishable.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv2-enabled")]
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
        /// The connection-drop flag is an element of its own, apart from is-nfsv3-enabled; no
        /// dependency between the nfsv3 flags is enforced here.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv3-connection-drop-enabled")]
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
        /// Setting IsNfsv3Enabled to null still raises its switch, so the element is written as a
        /// nil element instead of being skipped; clear IsNfsv3EnabledSpecified to skip it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv3-enabled")]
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
        /// The v3 and v4 fsid-change flags are distinct elements; assigning one leaves the other's
        /// switch untouched.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv3-fsid-change-enabled")]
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

        [System.Xml.Serialization.XmlElement("is-nfsv4-fsid-change-enabled")]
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
        /// Carries is-nfsv4-numeric-ids-enabled as true, false or absent; the property supplies no
        /// default, so callers must handle null before using the value.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv4-numeric-ids-enabled")]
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
        /// XmlSerializer writes elements in member declaration order, so moving a property within
        /// this class changes where its element appears in the output XML.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv40-acl-enabled")]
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
        /// The nfsv40 group uses 40 in both property and element names; is-nfsv40-enabled is a
        /// separate element from the nfsv41 group's is-nfsv41-enabled.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv40-enabled")]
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
        /// Migration flags exist for both the 4.0 and 4.1 elements, each with its own switch and
        /// each written only if assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv40-migration-enabled")]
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
        /// Read and write delegation are separate elements per version, four flags in all across
        /// the 4.0 and 4.1 groups.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv40-read-delegation-enabled")]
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
        /// Referrals likewise has one flag per version; turning both on takes two assignments, each
        /// raising its own switch.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv40-referrals-enabled")]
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
        /// is-nfsv40-req-open-confirm-enabled has no nfsv41 counterpart in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv40-req-open-confirm-enabled")]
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
        /// Write delegation for 4.0 is switched separately from read delegation for 4.0, so either
        /// can be sent alone.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv40-write-delegation-enabled")]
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
        /// is-nfsv41-acl-enabled and is-nfsv41-acl-preserve-enabled are independent elements; the
        /// preserve flag is written whenever its own switch is raised, whether or not the acl flag
        /// is set.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv41-acl-enabled")]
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
        /// Assigning the preserve flag alone sends just is-nfsv41-acl-preserve-enabled, because
        /// IsNfsv41AclEnabledSpecified stays false.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv41-acl-preserve-enabled")]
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
        /// is-nfsv41-enabled is written only if assigned; leaving it unassigned while setting other
        /// nfsv41 flags sends those flags alone.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv41-enabled")]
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

        [System.Xml.Serialization.XmlElement("is-nfsv41-migration-enabled")]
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
        /// Maps is-nfsv41-pnfs-enabled with the same nullable-plus-switch handling; a reply value
        /// of 0 reads as false.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv41-pnfs-enabled")]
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
        /// Mirrors the 4.0 read delegation flag under is-nfsv41-read-delegation-enabled, with an
        /// independent switch.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv41-read-delegation-enabled")]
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

        [System.Xml.Serialization.XmlElement("is-nfsv41-referrals-enabled")]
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
        /// is-nfsv41-state-protection-enabled has no nfsv40 counterpart in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-nfsv41-state-protection-enabled")]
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

        [System.Xml.Serialization.XmlElement("is-nfsv41-write-delegation-enabled")]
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
        /// Two qtree-related flags follow, is-qtree-export-enabled and
        /// is-validate-qtree-export-enabled: separate elements with separate switches, written in
        /// that order.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-qtree-export-enabled")]
        public bool? IsQtreeExportEnabled
        {
            get
            {
                return this.IsQtreeExportEnabledField;
            }
            set
            {
                this.IsQtreeExportEnabledField = value;
                this.IsQtreeExportEnabledSpecified = true;
            }
        }

        /// <summary>
        /// The element is is-v3-ms-dos-client-enabled, not an is-nfsv3 name, so a search by the
        /// nfsv3 prefix misses it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-v3-ms-dos-client-enabled")]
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

        [System.Xml.Serialization.XmlElement("is-validate-qtree-export-enabled")]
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
        /// Maps is-vstorage-enabled; an assigned false is written, an unassigned null is skipped.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-vstorage-enabled")]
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
        /// A bool? bound to map-unknown-uid-to-default-windows-user; nothing in this class links it
        /// to the DefaultWindowsUser string.
        /// </summary>
        [System.Xml.Serialization.XmlElement("map-unknown-uid-to-default-windows-user")]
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
        /// Ports are int?, not ushort, so a value outside 0 to 65535, such as 70000, is held and
        /// written without complaint; the mountd, nlm, nsm and rquotad ports each have their own
        /// switch.
        /// </summary>
        [System.Xml.Serialization.XmlElement("mountd-port")]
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
        /// Free-text string for name-service-lookup-protocol with no switch; null omits it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("name-service-lookup-protocol")]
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
        /// The ns-switch in this element name is unrelated to the Specified switches; its own
        /// switch is NetgroupTrustAnyNsSwitchNoMatchSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlElement("netgroup-trust-any-ns-switch-no-match")]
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
        /// An unchecked Int32 count; for example, assigning 400 writes
        /// &lt;nfsv4-acl-max-aces&gt;400&lt;/nfsv4-acl-max-aces&gt; and raises
        /// Nfsv4AclMaxAcesSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlElement("nfsv4-acl-max-aces")]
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
        /// long? rather than int?, so reply values up to 9223372036854775807 read without overflow;
        /// 3000000000, which would overflow an int, is held as is.
        /// </summary>
        [System.Xml.Serialization.XmlElement("nfsv4-grace-seconds")]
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
        /// The id-domain string has no switch; an empty string writes an empty nfsv4-id-domain
        /// element, while null writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElement("nfsv4-id-domain")]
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
        /// Also long?; grace and lease seconds are independent, and nothing here keeps one above or
        /// below the other.
        /// </summary>
        [System.Xml.Serialization.XmlElement("nfsv4-lease-seconds")]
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
        /// Implementation-id domain and name are plain strings, omitted when null, unlike the time
        /// value declared after them, which has no way to be omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElement("nfsv41-implementation-id-domain")]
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

        [System.Xml.Serialization.XmlElement("nfsv41-implementation-id-name")]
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
        /// Reading a reply that lacks this element leaves 0, so a reported 0 cannot be told apart
        /// from an absent one.
        /// </summary>
        [System.Xml.Serialization.XmlElement("nfsv41-implementation-id-time")]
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
        /// Session slot count and slot reply cache size share the nfsv4x prefix; both are int?,
        /// each with its own switch.
        /// </summary>
        [System.Xml.Serialization.XmlElement("nfsv4x-session-num-slots")]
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
        /// Assigning only the reply cache size leaves Nfsv4xSessionNumSlotsSpecified false, so the
        /// slot count is not sent.
        /// </summary>
        [System.Xml.Serialization.XmlElement("nfsv4x-session-slot-reply-cache-size")]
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
        /// Same unchecked int? port mapping as mountd-port, written under nlm-port once assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElement("nlm-port")]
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

        [System.Xml.Serialization.XmlElement("nsm-port")]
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
        /// Maps ntacl-display-permissive-perms; assigning false writes false rather than omitting
        /// the element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ntacl-display-permissive-perms")]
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
        /// String setting for ntfs-unix-security-ops; its text is passed through without
        /// validation.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ntfs-unix-security-ops")]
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
        /// Items use the element name string, so an array of a and b writes
        /// &lt;permitted-enc-types&gt;&lt;string&gt;a&lt;/string&gt;&lt;string&gt;b&lt;/string&gt;&lt;/permitted-enc-types&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlArray("permitted-enc-types")]
        [System.Xml.Serialization.XmlArrayItem("string")]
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
        /// The two rpcsec-ctx values are long? with separate switches, and neither is checked
        /// against the other.
        /// </summary>
        [System.Xml.Serialization.XmlElement("rpcsec-ctx-high")]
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

        [System.Xml.Serialization.XmlElement("rpcsec-ctx-idle")]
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
        /// rquotad-port follows the same unchecked int? mapping as the other port settings.
        /// </summary>
        [System.Xml.Serialization.XmlElement("rquotad-port")]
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
        /// showmount is a bool? while showmount-timestamp next to it is an int?; the two are
        /// switched independently.
        /// </summary>
        [System.Xml.Serialization.XmlElement("showmount")]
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
        /// Stored as Int32, so a reply value past 2147483647 makes deserialization throw rather
        /// than wrap.
        /// </summary>
        [System.Xml.Serialization.XmlElement("showmount-timestamp")]
        public int? ShowmountTimestamp
        {
            get
            {
                return this.ShowmountTimestampField;
            }
            set
            {
                this.ShowmountTimestampField = value;
                this.ShowmountTimestampSpecified = true;
            }
        }

        /// <summary>
        /// Maps skip-root-owner-write-perm-check; the default null with its switch off leaves it
        /// out.
        /// </summary>
        [System.Xml.Serialization.XmlElement("skip-root-owner-write-perm-check")]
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

        /// <summary>
        /// Declared last, so the vserver element comes last in the output; null omits it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
