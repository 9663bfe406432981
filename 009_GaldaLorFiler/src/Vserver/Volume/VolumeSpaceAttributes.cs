/*
 * Maps a volume-space-attributes element to an object for XmlSerializer. Sizes and reserves are
 * nullable decimals, percentages and thresholds are nullable ints or longs, and there are two
 * nullable flags and two strings. Every nullable member is paired with a public Specified field
 * that its setter raises and that decides whether the element is written. No member is computed
 * from another; each is stored exactly as assigned or as read from its own child element.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using GaldaLor;
using GaldaLor.Filer;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Fpolicy;
using GaldaLor.Filer.Lun;
using GaldaLor.Filer.Net;
using GaldaLor.Filer.Nfs;
using GaldaLor.Filer.Perf;
using GaldaLor.Filer.Qtree;
using GaldaLor.Filer.Quota;
using GaldaLor.Filer.Snaplock;
using GaldaLor.Filer.Snapmirror;
using GaldaLor.Filer.Snapshot;
using GaldaLor.Filer.System;
using GaldaLor.Filer.Vfiler;
using GaldaLor.Filer.Volume;
using GaldaLor.Filer.Vserver;

namespace GaldaLor.Filer.Vserver.Volume {
    [XmlRoot("volume-space-attributes")]
    public partial class VolumeSpaceAttributes : NaSerializable {
        /// <summary>
        /// Decimal holds whole values far beyond long's 9223372036854775807 exactly, so a very
        /// large size in a reply parses without overflow.
        /// </summary>
        private decimal? FilesystemSizeField;
        /// <summary>
        /// False on a new object, so filesystem-size is left out until FilesystemSize is assigned.
        /// Like every XxxSpecified field here, it must stay public and keep its exact name, because
        /// XmlSerializer pairs it with its property by name.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesystemSizeSpecified;
        private bool? IsFilesysSizeFixedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsFilesysSizeFixedSpecified;
        private bool? IsSpaceGuaranteeEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSpaceGuaranteeEnabledSpecified;
        /// <summary>
        /// The four overwrite-reserve figures (reserve, required, used, used-actual) are kept side
        /// by side with no relation enforced; OverwriteReserveUsedActual is not computed from
        /// OverwriteReserveUsed.
        /// </summary>
        private decimal? OverwriteReserveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverwriteReserveSpecified;
        private decimal? OverwriteReserveRequiredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverwriteReserveRequiredSpecified;
        private decimal? OverwriteReserveUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverwriteReserveUsedSpecified;
        private decimal? OverwriteReserveUsedActualField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverwriteReserveUsedActualSpecified;
        /// <summary>
        /// Percentages here are plain ints with no range check: 150 or -5 are stored and written as
        /// given.
        /// </summary>
        private int? PercentageFractionalReserveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageFractionalReserveSpecified;
        /// <summary>
        /// Not derived from SizeUsed and Size: with SizeUsed 40 and Size 200, this still holds
        /// whatever the element said rather than 20.
        /// </summary>
        private int? PercentageSizeUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageSizeUsedSpecified;
        private int? PercentageSnapshotReserveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageSnapshotReserveSpecified;
        /// <summary>
        /// Typed long while its sibling PercentageSnapshotReserve is int, so it accepts values past
        /// 2147483647 that the int members would reject on read.
        /// </summary>
        private long? PercentageSnapshotReserveUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageSnapshotReserveUsedSpecified;
        private decimal? PhysicalUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalUsedSpecified;
        /// <summary>
        /// Also long, unlike PercentageSizeUsed, which is int; copying between them needs an
        /// explicit cast, and (int)3000000000L gives -1294967296 in an unchecked context.
        /// </summary>
        private long? PhysicalUsedPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalUsedPercentSpecified;
        /// <summary>
        /// Size, SizeTotal, SizeUsed and SizeAvailable are separate elements; nothing here checks
        /// that used plus available equals total, so a caller must not assume it.
        /// </summary>
        private decimal? SizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeSpecified;
        private decimal? SizeAvailableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeAvailableSpecified;
        /// <summary>
        /// Can be 0 or negative as far as this type is concerned, since a decimal parsed from XML
        /// accepts a leading minus sign.
        /// </summary>
        private decimal? SizeAvailableForSnapshotsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeAvailableForSnapshotsSpecified;
        private decimal? SizeTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeTotalSpecified;
        private decimal? SizeUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeUsedSpecified;
        private decimal? SizeUsedBySnapshotsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeUsedBySnapshotsSpecified;
        private decimal? SnapshotReserveSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotReserveSizeSpecified;
        /// <summary>
        /// The full and nearly-full thresholds are independent ints; nothing enforces that the
        /// nearly-full value, say 95, stays below the full value, say 98.
        /// </summary>
        private int? SpaceFullThresholdPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceFullThresholdPercentSpecified;
        /// <summary>
        /// SpaceGuarantee is text while IsSpaceGuaranteeEnabled is a flag; they map to different
        /// elements and may disagree, as nothing keeps them in step.
        /// </summary>
        private string SpaceGuaranteeField;
        /// <summary>
        /// Stored as raw text with no Specified flag; null omits space-mgmt-option-try-first.
        /// </summary>
        private string SpaceMgmtOptionTryFirstField;
        private int? SpaceNearlyFullThresholdPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceNearlyFullThresholdPercentSpecified;
        [XmlElement("filesystem-size")]
        public decimal? FilesystemSize {
            get {
                return FilesystemSizeField;
            }
            set {
                FilesystemSizeField = value;
                // Set on any assignment, so FilesystemSize = null still leaves
                // FilesystemSizeSpecified true.
                FilesystemSizeSpecified = true;
            }
        }
        /// <summary>
        /// Three-valued: null, true or false; only the Specified flag, not the value, decides
        /// whether is-filesys-size-fixed is written.
        /// </summary>
        [XmlElement("is-filesys-size-fixed")]
        public bool? IsFilesysSizeFixed {
            get {
                return IsFilesysSizeFixedField;
            }
            set {
                IsFilesysSizeFixedField = value;
                IsFilesysSizeFixedSpecified = true;
            }
        }
        [XmlElement("is-space-guarantee-enabled")]
        public bool? IsSpaceGuaranteeEnabled {
            get {
                return IsSpaceGuaranteeEnabledField;
            }
            set {
                IsSpaceGuaranteeEnabledField = value;
                IsSpaceGuaranteeEnabledSpecified = true;
            }
        }
        [XmlElement("overwrite-reserve")]
        public decimal? OverwriteReserve {
            get {
                return OverwriteReserveField;
            }
            set {
                OverwriteReserveField = value;
                OverwriteReserveSpecified = true;
            }
        }
        [XmlElement("overwrite-reserve-required")]
        public decimal? OverwriteReserveRequired {
            get {
                return OverwriteReserveRequiredField;
            }
            set {
                OverwriteReserveRequiredField = value;
                OverwriteReserveRequiredSpecified = true;
            }
        }
        [XmlElement("overwrite-reserve-used")]
        public decimal? OverwriteReserveUsed {
            get {
                return OverwriteReserveUsedField;
            }
            set {
                OverwriteReserveUsedField = value;
                OverwriteReserveUsedSpecified = true;
            }
        }
        [XmlElement("overwrite-reserve-used-actual")]
        public decimal? OverwriteReserveUsedActual {
            get {
                return OverwriteReserveUsedActualField;
            }
            set {
                OverwriteReserveUsedActualField = value;
                OverwriteReserveUsedActualSpecified = true;
            }
        }
        [XmlElement("percentage-fractional-reserve")]
        public int? PercentageFractionalReserve {
            get {
                return PercentageFractionalReserveField;
            }
            set {
                PercentageFractionalReserveField = value;
                PercentageFractionalReserveSpecified = true;
            }
        }
        [XmlElement("percentage-size-used")]
        public int? PercentageSizeUsed {
            get {
                return PercentageSizeUsedField;
            }
            set {
                PercentageSizeUsedField = value;
                PercentageSizeUsedSpecified = true;
            }
        }
        [XmlElement("percentage-snapshot-reserve")]
        public int? PercentageSnapshotReserve {
            get {
                return PercentageSnapshotReserveField;
            }
            set {
                PercentageSnapshotReserveField = value;
                PercentageSnapshotReserveSpecified = true;
            }
        }
        [XmlElement("percentage-snapshot-reserve-used")]
        public long? PercentageSnapshotReserveUsed {
            get {
                return PercentageSnapshotReserveUsedField;
            }
            set {
                PercentageSnapshotReserveUsedField = value;
                PercentageSnapshotReserveUsedSpecified = true;
            }
        }
        /// <summary>
        /// Kept apart from SizeUsed; the two are different elements, and no difference between them
        /// is computed here.
        /// </summary>
        [XmlElement("physical-used")]
        public decimal? PhysicalUsed {
            get {
                return PhysicalUsedField;
            }
            set {
                PhysicalUsedField = value;
                PhysicalUsedSpecified = true;
            }
        }
        [XmlElement("physical-used-percent")]
        public long? PhysicalUsedPercent {
            get {
                return PhysicalUsedPercentField;
            }
            set {
                PhysicalUsedPercentField = value;
                PhysicalUsedPercentSpecified = true;
            }
        }
        [XmlElement("size")]
        public decimal? Size {
            get {
                return SizeField;
            }
            set {
                // Code that wrote SizeField directly would bypass this flag and leave size
                // unwritten.
                SizeField = value;
                SizeSpecified = true;
            }
        }
        [XmlElement("size-available")]
        public decimal? SizeAvailable {
            get {
                return SizeAvailableField;
            }
            set {
                SizeAvailableField = value;
                SizeAvailableSpecified = true;
            }
        }
        [XmlElement("size-available-for-snapshots")]
        public decimal? SizeAvailableForSnapshots {
            get {
                return SizeAvailableForSnapshotsField;
            }
            set {
                SizeAvailableForSnapshotsField = value;
                SizeAvailableForSnapshotsSpecified = true;
            }
        }
        [XmlElement("size-total")]
        public decimal? SizeTotal {
            get {
                return SizeTotalField;
            }
            set {
                SizeTotalField = value;
                SizeTotalSpecified = true;
            }
        }
        [XmlElement("size-used")]
        public decimal? SizeUsed {
            get {
                return SizeUsedField;
            }
            set {
                SizeUsedField = value;
                SizeUsedSpecified = true;
            }
        }
        /// <summary>
        /// Read as given, like the other snapshot figures; SizeUsedBySnapshots may exceed
        /// SnapshotReserveSize without any check here.
        /// </summary>
        [XmlElement("size-used-by-snapshots")]
        public decimal? SizeUsedBySnapshots {
            get {
                return SizeUsedBySnapshotsField;
            }
            set {
                SizeUsedBySnapshotsField = value;
                SizeUsedBySnapshotsSpecified = true;
            }
        }
        /// <summary>
        /// Stored independently of PercentageSnapshotReserve; changing one does not recompute the
        /// other, so a reserve of 5 percent and a size read earlier can drift apart.
        /// </summary>
        [XmlElement("snapshot-reserve-size")]
        public decimal? SnapshotReserveSize {
            get {
                return SnapshotReserveSizeField;
            }
            set {
                SnapshotReserveSizeField = value;
                SnapshotReserveSizeSpecified = true;
            }
        }
        [XmlElement("space-full-threshold-percent")]
        public int? SpaceFullThresholdPercent {
            get {
                return SpaceFullThresholdPercentField;
            }
            set {
                SpaceFullThresholdPercentField = value;
                SpaceFullThresholdPercentSpecified = true;
            }
        }
        [XmlElement("space-guarantee")]
        public string SpaceGuarantee {
            get {
                return SpaceGuaranteeField;
            }
            set {
                SpaceGuaranteeField = value;
            }
        }
        /// <summary>
        /// Free text; no set of accepted values is defined here.
        /// </summary>
        [XmlElement("space-mgmt-option-try-first")]
        public string SpaceMgmtOptionTryFirst {
            get {
                return SpaceMgmtOptionTryFirstField;
            }
            set {
                SpaceMgmtOptionTryFirstField = value;
            }
        }
        /// <summary>
        /// Any int is accepted; 0 is a real setting distinct from null and is written once
        /// assigned.
        /// </summary>
        [XmlElement("space-nearly-full-threshold-percent")]
        public int? SpaceNearlyFullThresholdPercent {
            get {
                return SpaceNearlyFullThresholdPercentField;
            }
            set {
                SpaceNearlyFullThresholdPercentField = value;
                SpaceNearlyFullThresholdPercentSpecified = true;
            }
        }
    }
}
