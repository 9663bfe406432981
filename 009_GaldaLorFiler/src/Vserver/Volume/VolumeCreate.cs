/*
 * Builds a volume-create request with VolumeCreateResult as its reply type. The request covers the
 * volume name, containing-aggr-name, size, several policies, junction, owner ids, permissions,
 * security style, state, language code and alignment settings. Every string parameter is written
 * only when non-null and is sent exactly as assigned, so sizes, permissions and policy names are
 * not parsed or checked. Each of the nine nullable value-type parameters has a public XmlIgnore
 * bool ending in Specified, which XmlSerializer reads to decide whether to write the element. Each
 * of their setters raises that flag.
 */
namespace GaldaLor.Filer.Vserver.Volume {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("volume-create")]
    public partial class VolumeCreate : NaApi<VolumeCreateResult> {
        /// <summary>
        /// XmlSerializer links each of these nine flags to the property of the same name without
        /// Specified. A renamed property needs its flag renamed too, or the pairing is lost.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExcludedFromAutobalanceSpecified;
        /// <summary>
        /// Paired with GroupId. It is false on a new instance, so group-id is omitted until a value
        /// is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GroupIdSpecified;
        /// <summary>
        /// Gates is-junction-active, independently of whether JunctionPath is set.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsJunctionActiveSpecified;
        /// <summary>
        /// Gates is-vserver-root. Like every flag here, it stays true after the setter runs, even
        /// if null is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVserverRootSpecified;
        /// <summary>
        /// Paired with the decimal? MaxDirSize.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxDirSizeSpecified;
        /// <summary>
        /// Paired with the int? MaxWriteAllocBlocks.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxWriteAllocBlocksSpecified;
        /// <summary>
        /// Paired with PercentageSnapshotReserve.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageSnapshotReserveSpecified;
        /// <summary>
        /// Paired with UserId and independent of GroupIdSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UserIdSpecified;
        /// <summary>
        /// Paired with VmAlignSector. VmAlignSuffix is a string and has no flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmAlignSectorSpecified;
        /// <summary>
        /// The string fields have no flags. A null value omits the element, and an empty string
        /// writes an empty element such as &lt;size /&gt;.
        /// </summary>
        private string antivirusOnAccessPolicyField;
        
        private string cachingPolicyField;
        
        private string constituentRoleField;
        
        private string containingAggrNameField;
        
        private string efficiencyPolicyField;
        
        private bool? excludedFromAutobalanceField;
        
        private string exportPolicyField;
        
        private string flexcacheCachePolicyField;
        
        private string flexcacheFillPolicyField;
        
        private string flexcacheOriginVolumeNameField;
        
        private long? groupIdField;
        
        private bool? isJunctionActiveField;
        
        /// <summary>
        /// Stored as a string although the other is- parameters here are bool?. It therefore has no
        /// Specified flag and is written as whatever text is assigned.
        /// </summary>
        private string isNvfailEnabledField;
        
        private bool? isVserverRootField;
        
        private string junctionPathField;
        
        private string languageCodeField;
        
        /// <summary>
        /// Held as decimal? while the other numeric parameters are int? or long?.
        /// </summary>
        private decimal? maxDirSizeField;
        
        private int? maxWriteAllocBlocksField;
        
        private int? percentageSnapshotReserveField;
        
        private string qosPolicyGroupNameField;
        
        private string sizeField;
        
        private string snapshotPolicyField;
        
        private string spaceReserveField;
        
        private string storageServiceField;
        
        private string unixPermissionsField;
        
        private long? userIdField;
        
        private int? vmAlignSectorField;
        
        private string vmAlignSuffixField;
        
        private string volumeField;
        
        private string volumeCommentField;
        
        private string volumeSecurityStyleField;
        
        private string volumeStateField;
        
        private string volumeTypeField;
        
        /// <summary>
        /// This and the other policy names below are passed through unchanged; none is looked up or
        /// validated here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("antivirus-on-access-policy")]
        public string AntivirusOnAccessPolicy {
            get {
                return this.antivirusOnAccessPolicyField;
            }
            set {
                this.antivirusOnAccessPolicyField = value;
            }
        }
        
        /// <summary>
        /// Sent only when non-null, like every other string parameter.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("caching-policy")]
        public string CachingPolicy {
            get {
                return this.cachingPolicyField;
            }
            set {
                this.cachingPolicyField = value;
            }
        }
        
        /// <summary>
        /// Free text with no allowed-value check in this class.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("constituent-role")]
        public string ConstituentRole {
            get {
                return this.constituentRoleField;
            }
            set {
                this.constituentRoleField = value;
            }
        }
        
        /// <summary>
        /// Written verbatim as containing-aggr-name, and nothing here checks that it is set before
        /// sending.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("containing-aggr-name")]
        public string ContainingAggrName {
            get {
                return this.containingAggrNameField;
            }
            set {
                this.containingAggrNameField = value;
            }
        }
        
        /// <summary>
        /// A null value leaves efficiency-policy out of the request.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("efficiency-policy")]
        public string EfficiencyPolicy {
            get {
                return this.efficiencyPolicyField;
            }
            set {
                this.efficiencyPolicyField = value;
            }
        }
        
        /// <summary>
        /// Assigning false still raises the flag, so
        /// &lt;excluded-from-autobalance&gt;false&lt;/excluded-from-autobalance&gt; is sent rather
        /// than the element being dropped.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("excluded-from-autobalance")]
        public bool? ExcludedFromAutobalance {
            get {
                return this.excludedFromAutobalanceField;
            }
            set {
                this.excludedFromAutobalanceField = value;
                ExcludedFromAutobalanceSpecified = true;
            }
        }
        
        /// <summary>
        /// Written as export-policy only when non-null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("export-policy")]
        public string ExportPolicy {
            get {
                return this.exportPolicyField;
            }
            set {
                this.exportPolicyField = value;
            }
        }
        
        /// <summary>
        /// The three flexcache strings are separate elements, and nothing here requires them to be
        /// set together.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("flexcache-cache-policy")]
        public string FlexcacheCachePolicy {
            get {
                return this.flexcacheCachePolicyField;
            }
            set {
                this.flexcacheCachePolicyField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("flexcache-fill-policy")]
        public string FlexcacheFillPolicy {
            get {
                return this.flexcacheFillPolicyField;
            }
            set {
                this.flexcacheFillPolicyField = value;
            }
        }
        
        /// <summary>
        /// Written as flexcache-origin-volume-name only when non-null, with no check against
        /// Volume.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("flexcache-origin-volume-name")]
        public string FlexcacheOriginVolumeName {
            get {
                return this.flexcacheOriginVolumeNameField;
            }
            set {
                this.flexcacheOriginVolumeNameField = value;
            }
        }
        
        /// <summary>
        /// Setting GroupId = 100 raises GroupIdSpecified and writes
        /// &lt;group-id&gt;100&lt;/group-id&gt;. UserId works the same way with its own flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("group-id")]
        public long? GroupId {
            get {
                return this.groupIdField;
            }
            set {
                this.groupIdField = value;
                GroupIdSpecified = true;
            }
        }
        
        /// <summary>
        /// A bool? gated by its own flag. No check here ties it to JunctionPath being set.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-junction-active")]
        public bool? IsJunctionActive {
            get {
                return this.isJunctionActiveField;
            }
            set {
                this.isJunctionActiveField = value;
                IsJunctionActiveSpecified = true;
            }
        }
        
        /// <summary>
        /// Whatever text is assigned is written verbatim, and a null value omits the element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-nvfail-enabled")]
        public string IsNvfailEnabled {
            get {
                return this.isNvfailEnabledField;
            }
            set {
                this.isNvfailEnabledField = value;
            }
        }
        
        /// <summary>
        /// Setting false raises IsVserverRootSpecified, so the element is written with false rather
        /// than left out.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-vserver-root")]
        public bool? IsVserverRoot {
            get {
                return this.isVserverRootField;
            }
            set {
                this.isVserverRootField = value;
                IsVserverRootSpecified = true;
            }
        }
        
        /// <summary>
        /// Written as given, with no format check here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("junction-path")]
        public string JunctionPath {
            get {
                return this.junctionPathField;
            }
            set {
                this.junctionPathField = value;
            }
        }
        
        /// <summary>
        /// Sent verbatim as language-code when non-null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("language-code")]
        public string LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
        
        /// <summary>
        /// Because this is a decimal?, a fractional input is accepted: 1.5 is written as
        /// &lt;max-dir-size&gt;1.5&lt;/max-dir-size&gt;, with no rounding here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-dir-size")]
        public decimal? MaxDirSize {
            get {
                return this.maxDirSizeField;
            }
            set {
                this.maxDirSizeField = value;
                MaxDirSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// As an int?, this is bounded to the Int32 range. Reading a larger value from XML fails
        /// instead of wrapping around.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-write-alloc-blocks")]
        public int? MaxWriteAllocBlocks {
            get {
                return this.maxWriteAllocBlocksField;
            }
            set {
                this.maxWriteAllocBlocksField = value;
                MaxWriteAllocBlocksSpecified = true;
            }
        }
        
        /// <summary>
        /// Any int is accepted: 20 becomes
        /// &lt;percentage-snapshot-reserve&gt;20&lt;/percentage-snapshot-reserve&gt;, and no 0 to
        /// 100 bound is applied here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("percentage-snapshot-reserve")]
        public int? PercentageSnapshotReserve {
            get {
                return this.percentageSnapshotReserveField;
            }
            set {
                this.percentageSnapshotReserveField = value;
                PercentageSnapshotReserveSpecified = true;
            }
        }
        
        /// <summary>
        /// Written as qos-policy-group-name only when non-null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("qos-policy-group-name")]
        public string QosPolicyGroupName {
            get {
                return this.qosPolicyGroupNameField;
            }
            set {
                this.qosPolicyGroupNameField = value;
            }
        }
        
        /// <summary>
        /// Size is a string rather than a number, so the value is sent exactly as typed and nothing
        /// here converts units.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("size")]
        public string Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <summary>
        /// Sent only when non-null, with no lookup of the named policy.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("snapshot-policy")]
        public string SnapshotPolicy {
            get {
                return this.snapshotPolicyField;
            }
            set {
                this.snapshotPolicyField = value;
            }
        }
        
        /// <summary>
        /// Free text; no allowed values are enforced in this class.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("space-reserve")]
        public string SpaceReserve {
            get {
                return this.spaceReserveField;
            }
            set {
                this.spaceReserveField = value;
            }
        }
        
        /// <summary>
        /// Written as storage-service only when non-null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("storage-service")]
        public string StorageService {
            get {
                return this.storageServiceField;
            }
            set {
                this.storageServiceField = value;
            }
        }
        
        /// <summary>
        /// Kept as a string, so leading zeros in a value such as "0755" survive, which a numeric
        /// type would drop.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("unix-permissions")]
        public string UnixPermissions {
            get {
                return this.unixPermissionsField;
            }
            set {
                this.unixPermissionsField = value;
            }
        }
        
        /// <summary>
        /// Setting UserId raises UserIdSpecified only; GroupIdSpecified is unaffected.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("user-id")]
        public long? UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
                UserIdSpecified = true;
            }
        }
        
        /// <summary>
        /// An int? whose flag is independent of VmAlignSuffix, which is a string and follows the
        /// null rule.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vm-align-sector")]
        public int? VmAlignSector {
            get {
                return this.vmAlignSectorField;
            }
            set {
                this.vmAlignSectorField = value;
                VmAlignSectorSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vm-align-suffix")]
        public string VmAlignSuffix {
            get {
                return this.vmAlignSuffixField;
            }
            set {
                this.vmAlignSuffixField = value;
            }
        }
        
        /// <summary>
        /// The volume name is written verbatim; nothing here checks that it is non-null before
        /// sending.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
        
        /// <summary>
        /// Written as volume-comment only when non-null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("volume-comment")]
        public string VolumeComment {
            get {
                return this.volumeCommentField;
            }
            set {
                this.volumeCommentField = value;
            }
        }
        
        /// <summary>
        /// Free text; no allowed-value check here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("volume-security-style")]
        public string VolumeSecurityStyle {
            get {
                return this.volumeSecurityStyleField;
            }
            set {
                this.volumeSecurityStyleField = value;
            }
        }
        
        /// <summary>
        /// Sent as volume-state only when non-null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("volume-state")]
        public string VolumeState {
            get {
                return this.volumeStateField;
            }
            set {
                this.volumeStateField = value;
            }
        }
        
        /// <summary>
        /// Written as volume-type only when non-null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("volume-type")]
        public string VolumeType {
            get {
                return this.volumeTypeField;
            }
            set {
                this.volumeTypeField = value;
            }
        }
    }
}
