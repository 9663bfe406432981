/*
 * Holds the full description of one volume as reported in a volume-info element: identity, state,
 * space and file usage, RAID and plex layout, SnapLock values and several nested info objects.
 * XmlSerializer fills it one property per child element, and the nested objects and arrays are
 * mapped through their own types. Most nullable members are written back only when non-null. Eight
 * of them instead carry a public Specified flag that decides whether the element is written, and
 * each of those setters sets its flag. No property derives from another, so related figures such
 * as sizes, file counts and reserve are kept exactly as received.
 */
namespace GaldaLor.Filer.Volume {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRoot("volume-info")]
    public partial class VolumeInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Nested objects start null and stay null when their element is missing, so callers must
        /// check before reading their members.
        /// </summary>
        private GaldaLor.Filer.Volume.AutosizeInfo AutosizeField;
        private string BlockTypeField;
        private string ChecksumStyleField;
        /// <summary>
        /// Both clone lists are arrays of wrapper items. CloneParent is an array too, so a volume
        /// with a single parent still yields a one-item array.
        /// </summary>
        private GaldaLor.Filer.Volume.CloneChildInfo[] CloneChildrenField;
        private GaldaLor.Filer.Volume.CloneParentInfo[] CloneParentField;
        private GaldaLor.Filer.Volume.CompressionInfo CompressionField;
        private string ContainingAggregateField;
        /// <summary>
        /// Disk, plex, RAID-size and quota-init counts are int?. A reply value beyond int's range
        /// or with a fraction makes deserialization throw.
        /// </summary>
        private global::System.Nullable<int> DiskCountField;
        /// <summary>
        /// The expiry date is a decimal, not a DateTime, so it keeps the raw number the reply
        /// sends. FormattedExpiryDate is a separate string and is not derived from it.
        /// </summary>
        private global::System.Nullable<decimal> ExpiryDateField;
        /// <summary>
        /// XmlSerializer writes expiry-date only when this flag is true, and sets it true when it
        /// reads the element; XmlIgnore keeps the flag itself out of the XML. Every other public
        /// Specified field below works the same way.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpiryDateSpecified;
        /// <summary>
        /// File counts and sizes use decimal, so whole numbers above long's
        /// 9,223,372,036,854,775,807 still parse exactly.
        /// </summary>
        private global::System.Nullable<decimal> FilesPrivateUsedField;
        private global::System.Nullable<decimal> FilesTotalField;
        private global::System.Nullable<decimal> FilesUsedField;
        private global::System.Nullable<decimal> FilesystemSizeField;
        /// <summary>
        /// The formatted date strings are display text kept as received. Nothing parses them or
        /// links them to ExpiryDate or SnaplockVolumeComplianceClock.
        /// </summary>
        private string FormattedExpiryDateField;
        private string FormattedSnaplockVolumeComplianceClockField;
        /// <summary>
        /// The eligibility text and the reason text are free text, and neither is checked against
        /// the other.
        /// </summary>
        private string HybridCacheEligibilityField;
        private string HybridCacheWriteCachingIneligibilityReasonField;
        private global::System.Nullable<decimal> InodefilePrivateCapacityField;
        private global::System.Nullable<decimal> InodefilePublicCapacityField;
        /// <summary>
        /// Booleans are parsed in XML Schema style, so true, false, 1 and 0 are all accepted. Null
        /// means the element was absent.
        /// </summary>
        private global::System.Nullable<bool> IsChecksumEnabledField;
        /// <summary>
        /// This member has both a nullable value and a Specified flag. After a read, the flag is
        /// true exactly when the element was present, which matches HasValue unless the property is
        /// assigned later.
        /// </summary>
        private global::System.Nullable<bool> IsInSnapmirrorJumpaheadField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInSnapmirrorJumpaheadSpecified;
        private global::System.Nullable<bool> IsInconsistentField;
        private global::System.Nullable<bool> IsInvalidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInvalidSpecified;
        private global::System.Nullable<bool> IsSnaplockField;
        private global::System.Nullable<bool> IsUnrecoverableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUnrecoverableSpecified;
        private global::System.Nullable<bool> IsWraparoundField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsWraparoundSpecified;
        /// <summary>
        /// Status strings, such as mirror status, RAID status and State, are copied verbatim; this
        /// class gives no meaning to their values.
        /// </summary>
        private string MirrorStatusField;
        /// <summary>
        /// Name and Uuid both identify the volume. Nothing here requires either one, and the two
        /// are not cross-checked.
        /// </summary>
        private string NameField;
        private string OwningVfilerField;
        /// <summary>
        /// Percentage used is an int? stored as sent. It is not recomputed from SizeUsed and
        /// SizeTotal, so the two are never reconciled here.
        /// </summary>
        private global::System.Nullable<int> PercentageUsedField;
        /// <summary>
        /// Example: reading a percentage-used element of 85 sets PercentageUsed to 85 and this flag
        /// to true. A new VolumeInfo that never sets the property writes no percentage-used
        /// element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageUsedSpecified;
        private global::System.Nullable<int> PlexCountField;
        private GaldaLor.Filer.Aggr.PlexInfo[] PlexesField;
        private global::System.Nullable<int> QuotaInitField;
        private global::System.Nullable<int> RaidSizeField;
        private string RaidStatusField;
        private string RemoteLocationField;
        /// <summary>
        /// The four reserve figures are separate decimals; ReserveUsedActual is not derived from
        /// ReserveUsed or from Reserve.
        /// </summary>
        private global::System.Nullable<decimal> ReserveField;
        private global::System.Nullable<decimal> ReserveRequiredField;
        private global::System.Nullable<decimal> ReserveUsedField;
        private global::System.Nullable<decimal> ReserveUsedActualField;
        private GaldaLor.Filer.Volume.SisInfo SisField;
        /// <summary>
        /// The size fields are independent decimals. SizeTotal is not computed as SizeUsed plus
        /// SizeAvailable, and SizePhysicalUsed is never compared with SizeUsed.
        /// </summary>
        private global::System.Nullable<decimal> SizeAvailableField;
        private global::System.Nullable<decimal> SizePhysicalUsedField;
        private global::System.Nullable<decimal> SizeTotalField;
        private global::System.Nullable<decimal> SizeUsedField;
        private GaldaLor.Filer.Volume.SnapAutodeleteInfo SnapAutodeleteField;
        private string SnaplockTypeField;
        /// <summary>
        /// The compliance-clock value is a raw decimal kept apart from its formatted string. On
        /// output, its Specified flag decides whether it is written.
        /// </summary>
        private global::System.Nullable<decimal> SnaplockVolumeComplianceClockField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnaplockVolumeComplianceClockSpecified;
        private global::System.Nullable<decimal> SnapshotBlocksReservedField;
        /// <summary>
        /// Snapshot reserve appears twice, as a block count and as an int percentage, and neither
        /// is converted into the other here.
        /// </summary>
        private global::System.Nullable<int> SnapshotPercentReservedField;
        /// <summary>
        /// SpaceReserve is text and SpaceReserveEnabled is a flag; setting one does not change the
        /// other.
        /// </summary>
        private string SpaceReserveField;
        private global::System.Nullable<bool> SpaceReserveEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceReserveEnabledSpecified;
        private string StateField;
        private GaldaLor.Filer.Volume.TransitionInfo TransitionField;
        private string TypeField;
        private string UuidField;
        /// <summary>
        /// VmAlign and Volume64bitUpgrade are nested info objects whose contents are mapped by
        /// their own types.
        /// </summary>
        private GaldaLor.Filer.Volume.VmAlignInfo VmAlignField;
        private GaldaLor.Filer.Volume.Volume64bitUpgradeInfo Volume64bitUpgradeField;
        
        
        [System.Xml.Serialization.XmlElement("autosize")]
        public GaldaLor.Filer.Volume.AutosizeInfo Autosize {
            get {
                return this.AutosizeField;
            }
            set {
                this.AutosizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("block-type")]
        public string BlockType {
            get {
                return this.BlockTypeField;
            }
            set {
                this.BlockTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("checksum-style")]
        public string ChecksumStyle {
            get {
                return this.ChecksumStyleField;
            }
            set {
                this.ChecksumStyleField = value;
            }
        }
        
        /// <summary>
        /// A null array writes no clone-children element. An array with entries writes one
        /// clone-child-info child per item, in order.
        /// </summary>
        [System.Xml.Serialization.XmlArray("clone-children")]
        [System.Xml.Serialization.XmlArrayItem("clone-child-info")]
        public GaldaLor.Filer.Volume.CloneChildInfo[] CloneChildren {
            get {
                return this.CloneChildrenField;
            }
            set {
                this.CloneChildrenField = value;
            }
        }
        
        /// <summary>
        /// The XML name, clone-parent, is singular, but it still wraps a list of clone-parent-info
        /// items.
        /// </summary>
        [System.Xml.Serialization.XmlArray("clone-parent")]
        [System.Xml.Serialization.XmlArrayItem("clone-parent-info")]
        public GaldaLor.Filer.Volume.CloneParentInfo[] CloneParent {
            get {
                return this.CloneParentField;
            }
            set {
                this.CloneParentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("compression")]
        public GaldaLor.Filer.Volume.CompressionInfo Compression {
            get {
                return this.CompressionField;
            }
            set {
                this.CompressionField = value;
            }
        }
        
        /// <summary>
        /// The aggregate name is plain text; nothing here looks up or validates the aggregate.
        /// </summary>
        [System.Xml.Serialization.XmlElement("containing-aggregate")]
        public string ContainingAggregate {
            get {
                return this.ContainingAggregateField;
            }
            set {
                this.ContainingAggregateField = value;
            }
        }
        
        /// <summary>
        /// Example: a disk-count element of 14 gives DiskCount 14. If the element is missing, the
        /// value stays null rather than 0.
        /// </summary>
        [System.Xml.Serialization.XmlElement("disk-count")]
        public System.Nullable<int> DiskCount {
            get {
                return this.DiskCountField;
            }
            set {
                this.DiskCountField = value;
            }
        }
        
        /// <summary>
        /// Setting this property sets ExpiryDateSpecified to true even when the value is null. Set
        /// the flag back to false after assigning to drop expiry-date from the output.
        /// </summary>
        [System.Xml.Serialization.XmlElement("expiry-date")]
        public System.Nullable<decimal> ExpiryDate {
            get {
                return this.ExpiryDateField;
            }
            set {
                this.ExpiryDateField = value;
                this.ExpiryDateSpecified = true;
            }
        }
        
        /// <summary>
        /// Example: a files-total of 31142 and a files-used of 101 are stored as two unrelated
        /// decimals. No free-file count is derived, and nothing checks used against total.
        /// </summary>
        [System.Xml.Serialization.XmlElement("files-private-used")]
        public System.Nullable<decimal> FilesPrivateUsed {
            get {
                return this.FilesPrivateUsedField;
            }
            set {
                this.FilesPrivateUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("files-total")]
        public System.Nullable<decimal> FilesTotal {
            get {
                return this.FilesTotalField;
            }
            set {
                this.FilesTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("files-used")]
        public System.Nullable<decimal> FilesUsed {
            get {
                return this.FilesUsedField;
            }
            set {
                this.FilesUsedField = value;
            }
        }
        
        /// <summary>
        /// Filesystem size is reported separately from SizeTotal and is not compared with it here.
        /// </summary>
        [System.Xml.Serialization.XmlElement("filesystem-size")]
        public System.Nullable<decimal> FilesystemSize {
            get {
                return this.FilesystemSizeField;
            }
            set {
                this.FilesystemSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("formatted-expiry-date")]
        public string FormattedExpiryDate {
            get {
                return this.FormattedExpiryDateField;
            }
            set {
                this.FormattedExpiryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("formatted-snaplock-volume-compliance-clock")]
        public string FormattedSnaplockVolumeComplianceClock {
            get {
                return this.FormattedSnaplockVolumeComplianceClockField;
            }
            set {
                this.FormattedSnaplockVolumeComplianceClockField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("hybrid-cache-eligibility")]
        public string HybridCacheEligibility {
            get {
                return this.HybridCacheEligibilityField;
            }
            set {
                this.HybridCacheEligibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("hybrid-cache-write-caching-ineligibility-reason")]
        public string HybridCacheWriteCachingIneligibilityReason {
            get {
                return this.HybridCacheWriteCachingIneligibilityReasonField;
            }
            set {
                this.HybridCacheWriteCachingIneligibilityReasonField = value;
            }
        }
        
        /// <summary>
        /// The private and public inode file capacities are independent values with no computed
        /// sum.
        /// </summary>
        [System.Xml.Serialization.XmlElement("inodefile-private-capacity")]
        public System.Nullable<decimal> InodefilePrivateCapacity {
            get {
                return this.InodefilePrivateCapacityField;
            }
            set {
                this.InodefilePrivateCapacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("inodefile-public-capacity")]
        public System.Nullable<decimal> InodefilePublicCapacity {
            get {
                return this.InodefilePublicCapacityField;
            }
            set {
                this.InodefilePublicCapacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("is-checksum-enabled")]
        public System.Nullable<bool> IsChecksumEnabled {
            get {
                return this.IsChecksumEnabledField;
            }
            set {
                this.IsChecksumEnabledField = value;
            }
        }
        
        /// <summary>
        /// As with the other flagged setters, assigning here sets IsInSnapmirrorJumpaheadSpecified,
        /// so IsInSnapmirrorJumpahead = false still writes the element with false.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-in-snapmirror-jumpahead")]
        public System.Nullable<bool> IsInSnapmirrorJumpahead {
            get {
                return this.IsInSnapmirrorJumpaheadField;
            }
            set {
                this.IsInSnapmirrorJumpaheadField = value;
                this.IsInSnapmirrorJumpaheadSpecified = true;
            }
        }
        
        /// <summary>
        /// Unlike IsInvalid, this member has no Specified companion, so null alone decides whether
        /// is-inconsistent is written.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-inconsistent")]
        public System.Nullable<bool> IsInconsistent {
            get {
                return this.IsInconsistentField;
            }
            set {
                this.IsInconsistentField = value;
            }
        }
        
        /// <summary>
        /// Assigning IsInvalid = null after a read leaves IsInvalidSpecified true, so the value and
        /// the flag disagree until the flag is reset.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-invalid")]
        public System.Nullable<bool> IsInvalid {
            get {
                return this.IsInvalidField;
            }
            set {
                this.IsInvalidField = value;
                this.IsInvalidSpecified = true;
            }
        }
        
        /// <summary>
        /// IsSnaplock has no Specified flag, and SnaplockType and the compliance clock are not
        /// checked against it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-snaplock")]
        public System.Nullable<bool> IsSnaplock {
            get {
                return this.IsSnaplockField;
            }
            set {
                this.IsSnaplockField = value;
            }
        }
        
        /// <summary>
        /// Any assignment, including null, sets IsUnrecoverableSpecified; reset that flag to omit
        /// is-unrecoverable again.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-unrecoverable")]
        public System.Nullable<bool> IsUnrecoverable {
            get {
                return this.IsUnrecoverableField;
            }
            set {
                this.IsUnrecoverableField = value;
                this.IsUnrecoverableSpecified = true;
            }
        }
        
        /// <summary>
        /// The same rule applies to IsWraparoundSpecified: once this setter sets it, it stays true
        /// until code clears it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is-wraparound")]
        public System.Nullable<bool> IsWraparound {
            get {
                return this.IsWraparoundField;
            }
            set {
                this.IsWraparoundField = value;
                this.IsWraparoundSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElement("mirror-status")]
        public string MirrorStatus {
            get {
                return this.MirrorStatusField;
            }
            set {
                this.MirrorStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// Null when the reply names no owning vfiler. The value is not resolved to any vfiler
        /// object.
        /// </summary>
        [System.Xml.Serialization.XmlElement("owning-vfiler")]
        public string OwningVfiler {
            get {
                return this.OwningVfilerField;
            }
            set {
                this.OwningVfilerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("percentage-used")]
        public System.Nullable<int> PercentageUsed {
            get {
                return this.PercentageUsedField;
            }
            set {
                this.PercentageUsedField = value;
                this.PercentageUsedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElement("plex-count")]
        public System.Nullable<int> PlexCount {
            get {
                return this.PlexCountField;
            }
            set {
                this.PlexCountField = value;
            }
        }
        
        /// <summary>
        /// Items are GaldaLor.Filer.Aggr.PlexInfo, one per &lt;plex-info&gt; element. PlexCount is a
        /// separate element and is not derived from this array's length.
        /// </summary>
        [System.Xml.Serialization.XmlArray("plexes")]
        [System.Xml.Serialization.XmlArrayItem("plex-info")]
        public GaldaLor.Filer.Aggr.PlexInfo[] Plexes {
            get {
                return this.PlexesField;
            }
            set {
                this.PlexesField = value;
            }
        }
        
        /// <summary>
        /// Quota init is an int?. Whatever whole number arrives is kept, with no mapping to named
        /// states.
        /// </summary>
        [System.Xml.Serialization.XmlElement("quota-init")]
        public System.Nullable<int> QuotaInit {
            get {
                return this.QuotaInitField;
            }
            set {
                this.QuotaInitField = value;
            }
        }
        
        /// <summary>
        /// RAID size is the volume's reported number; RaidgroupSizeInfo limits are not applied to
        /// it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("raid-size")]
        public System.Nullable<int> RaidSize {
            get {
                return this.RaidSizeField;
            }
            set {
                this.RaidSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("raid-status")]
        public string RaidStatus {
            get {
                return this.RaidStatusField;
            }
            set {
                this.RaidStatusField = value;
            }
        }
        
        /// <summary>
        /// The remote location is kept as text without parsing.
        /// </summary>
        [System.Xml.Serialization.XmlElement("remote-location")]
        public string RemoteLocation {
            get {
                return this.RemoteLocationField;
            }
            set {
                this.RemoteLocationField = value;
            }
        }
        
        /// <summary>
        /// Reserve is read as given; this class does no unit conversion.
        /// </summary>
        [System.Xml.Serialization.XmlElement("reserve")]
        public System.Nullable<decimal> Reserve {
            get {
                return this.ReserveField;
            }
            set {
                this.ReserveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("reserve-required")]
        public System.Nullable<decimal> ReserveRequired {
            get {
                return this.ReserveRequiredField;
            }
            set {
                this.ReserveRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("reserve-used")]
        public System.Nullable<decimal> ReserveUsed {
            get {
                return this.ReserveUsedField;
            }
            set {
                this.ReserveUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("reserve-used-actual")]
        public System.Nullable<decimal> ReserveUsedActual {
            get {
                return this.ReserveUsedActualField;
            }
            set {
                this.ReserveUsedActualField = value;
            }
        }
        
        /// <summary>
        /// SisInfo is mapped from the sis element and is a separate type from the SisDisable
        /// request.
        /// </summary>
        [System.Xml.Serialization.XmlElement("sis")]
        public GaldaLor.Filer.Volume.SisInfo Sis {
            get {
                return this.SisField;
            }
            set {
                this.SisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("size-available")]
        public System.Nullable<decimal> SizeAvailable {
            get {
                return this.SizeAvailableField;
            }
            set {
                this.SizeAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("size-physical-used")]
        public System.Nullable<decimal> SizePhysicalUsed {
            get {
                return this.SizePhysicalUsedField;
            }
            set {
                this.SizePhysicalUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("size-total")]
        public System.Nullable<decimal> SizeTotal {
            get {
                return this.SizeTotalField;
            }
            set {
                this.SizeTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("size-used")]
        public System.Nullable<decimal> SizeUsed {
            get {
                return this.SizeUsedField;
            }
            set {
                this.SizeUsedField = value;
            }
        }
        
        /// <summary>
        /// Null when snap-autodelete is missing; its settings are mapped by SnapAutodeleteInfo.
        /// </summary>
        [System.Xml.Serialization.XmlElement("snap-autodelete")]
        public GaldaLor.Filer.Volume.SnapAutodeleteInfo SnapAutodelete {
            get {
                return this.SnapAutodeleteField;
            }
            set {
                this.SnapAutodeleteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("snaplock-type")]
        public string SnaplockType {
            get {
                return this.SnaplockTypeField;
            }
            set {
                this.SnaplockTypeField = value;
            }
        }
        
        /// <summary>
        /// Assigning sets SnaplockVolumeComplianceClockSpecified. Until then, a new object omits
        /// snaplock-volume-compliance-clock when written.
        /// </summary>
        [System.Xml.Serialization.XmlElement("snaplock-volume-compliance-clock")]
        public System.Nullable<decimal> SnaplockVolumeComplianceClock {
            get {
                return this.SnaplockVolumeComplianceClockField;
            }
            set {
                this.SnaplockVolumeComplianceClockField = value;
                this.SnaplockVolumeComplianceClockSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElement("snapshot-blocks-reserved")]
        public System.Nullable<decimal> SnapshotBlocksReserved {
            get {
                return this.SnapshotBlocksReservedField;
            }
            set {
                this.SnapshotBlocksReservedField = value;
            }
        }
        
        /// <summary>
        /// Example: a snapshot-percent-reserved element of 20 gives 20, and SnapshotBlocksReserved
        /// is not recalculated from it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("snapshot-percent-reserved")]
        public System.Nullable<int> SnapshotPercentReserved {
            get {
                return this.SnapshotPercentReservedField;
            }
            set {
                this.SnapshotPercentReservedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("space-reserve")]
        public string SpaceReserve {
            get {
                return this.SpaceReserveField;
            }
            set {
                this.SpaceReserveField = value;
            }
        }
        
        /// <summary>
        /// The flag set here, not whether the value is null, decides whether space-reserve-enabled
        /// is written.
        /// </summary>
        [System.Xml.Serialization.XmlElement("space-reserve-enabled")]
        public System.Nullable<bool> SpaceReserveEnabled {
            get {
                return this.SpaceReserveEnabledField;
            }
            set {
                this.SpaceReserveEnabledField = value;
                this.SpaceReserveEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// State text is copied verbatim. Nothing here restricts it to known values or ties it to
        /// IsInconsistent or IsInvalid.
        /// </summary>
        [System.Xml.Serialization.XmlElement("state")]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("transition")]
        public GaldaLor.Filer.Volume.TransitionInfo Transition {
            get {
                return this.TransitionField;
            }
            set {
                this.TransitionField = value;
            }
        }
        
        /// <summary>
        /// Type is plain text; nothing here ties it to BlockType or SnaplockType.
        /// </summary>
        [System.Xml.Serialization.XmlElement("type")]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        /// <summary>
        /// Uuid is kept as a string, not parsed to System.Guid, so whatever format the reply uses
        /// is preserved and none is rejected.
        /// </summary>
        [System.Xml.Serialization.XmlElement("uuid")]
        public string Uuid {
            get {
                return this.UuidField;
            }
            set {
                this.UuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("vm-align")]
        public GaldaLor.Filer.Volume.VmAlignInfo VmAlign {
            get {
                return this.VmAlignField;
            }
            set {
                this.VmAlignField = value;
            }
        }
        
        /// <summary>
        /// The element name volume-64bit-upgrade maps to Volume64bitUpgrade, and the nested content
        /// is handled by Volume64bitUpgradeInfo.
        /// </summary>
        [System.Xml.Serialization.XmlElement("volume-64bit-upgrade")]
        public GaldaLor.Filer.Volume.Volume64bitUpgradeInfo Volume64bitUpgrade {
            get {
                return this.Volume64bitUpgradeField;
            }
            set {
                this.Volume64bitUpgradeField = value;
            }
        }
    }
}
