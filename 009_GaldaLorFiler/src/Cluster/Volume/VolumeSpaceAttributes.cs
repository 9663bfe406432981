using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Volume {
    using System = global::System;
    [XmlRoot("volume-space-attributes")]
    public partial class VolumeSpaceAttributes : NaSerializable{
        private decimal? FilesystemSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesystemSizeSpecified;
        private bool? IsFilesysSizeFixedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsFilesysSizeFixedSpecified;
        private bool? IsSpaceGuaranteeEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSpaceGuaranteeEnabledSpecified;
        private decimal? OverwriteReserveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverwriteReserveSpecified;
        private decimal? OverwriteReserveRequiredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverwriteReserveRequiredSpecified;
        private decimal? OverwriteReserveUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverwriteReserveUsedSpecified;
        private decimal? OverwriteReserveUsedActualField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverwriteReserveUsedActualSpecified;
        private int? PercentageFractionalReserveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageFractionalReserveSpecified;
        private int? PercentageSizeUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageSizeUsedSpecified;
        private int? PercentageSnapshotReserveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageSnapshotReserveSpecified;
        private long? PercentageSnapshotReserveUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageSnapshotReserveUsedSpecified;
        private decimal? PhysicalUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalUsedSpecified;
        private long? PhysicalUsedPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalUsedPercentSpecified;
        private decimal? SizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeSpecified;
        private decimal? SizeAvailableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeAvailableSpecified;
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
        private int? SpaceFullThresholdPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceFullThresholdPercentSpecified;
        private string SpaceGuaranteeField;
        private string SpaceMgmtOptionTryFirstField;
        private int? SpaceNearlyFullThresholdPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceNearlyFullThresholdPercentSpecified;

    /// <summary>
    ///
    /// use for indicate Current filesystem size in bytes.
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("filesystem-size")]
        public decimal? FilesystemSize {
            get {
                return this.FilesystemSizeField;
            }
            set {
                this.FilesystemSizeField = value;
                // Byte counts are decimal?, which holds integers far past long's
                // 9,223,372,036,854,775,807. For example, a 16 TiB filesystem is
                // 17,592,186,044,416 bytes. The flag is raised on every set, including the one
                // XmlSerializer makes while reading a response.
                this.FilesystemSizeSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate Whether Filesystem has a fixed size.
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("is-filesys-size-fixed")]
        public bool? IsFilesysSizeFixed {
            get {
                return this.IsFilesysSizeFixedField;
            }
            set {
                this.IsFilesysSizeFixedField = value;
                // This is bool?, so a missing report can be kept apart from false. Test HasValue
                // before reading Value.
                this.IsFilesysSizeFixedSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate SpaceReservations are kept on volume.
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("is-space-guarantee-enabled")]
        public bool? IsSpaceGuaranteeEnabled {
            get {
                return this.IsSpaceGuaranteeEnabledField;
            }
            set {
                this.IsSpaceGuaranteeEnabledField = value;
                // This is kept as bool? alongside the string SpaceGuarantee. They are separate
                // elements, and this class does not derive one from the other.
                this.IsSpaceGuaranteeEnabledSpecified = true;
            }
        }

    /// <summary>
    ///
    /// Size of overwrite reserve for the active filesystem.
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("overwrite-reserve")]
        public decimal? OverwriteReserve {
            get {
                return this.OverwriteReserveField;
            }
            set {
                this.OverwriteReserveField = value;
                this.OverwriteReserveSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate required overwrite reserve for the active filesystem.
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("overwrite-reserve-required")]
        public decimal? OverwriteReserveRequired {
            get {
                return this.OverwriteReserveRequiredField;
            }
            set {
                this.OverwriteReserveRequiredField = value;
                // Required and configured reserve are distinct elements. Compare
                // OverwriteReserveRequired with OverwriteReserve rather than assuming they match.
                this.OverwriteReserveRequiredSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate Overwrite space reserved by space reservation option.
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("overwrite-reserve-used")]
        public decimal? OverwriteReserveUsed {
            get {
                return this.OverwriteReserveUsedField;
            }
            set {
                this.OverwriteReserveUsedField = value;
                // overwrite-reserve-used is clamped to the reserve size, while the -actual field
                // below is not. With a 100 GiB reserve and 120 GiB in use, this reads 100 GiB and
                // OverwriteReserveUsedActual reads 120 GiB.
                this.OverwriteReserveUsedSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate Overwrite space used to protect the volume. This is used instead of the "overwrite-reserve-used" field if the caller does not want the value to be clamped on the high side by the size of the overwrite reserve.
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("overwrite-reserve-used-actual")]
        public decimal? OverwriteReserveUsedActual {
            get {
                return this.OverwriteReserveUsedActualField;
            }
            set {
                this.OverwriteReserveUsedActualField = value;
                // Use this field when usage above the reserve must be seen. It can exceed
                // OverwriteReserve, unlike OverwriteReserveUsed.
                this.OverwriteReserveUsedActualSpecified = true;
            }
        }

    /// <summary>
    ///
    /// This field stores the fractional reserve as a percentage value. Numeric range is 0 to 100
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("percentage-fractional-reserve")]
        public int? PercentageFractionalReserve {
            get {
                return this.PercentageFractionalReserveField;
            }
            set {
                this.PercentageFractionalReserveField = value;
                // The documented range is 0 to 100 as a whole percent. The setter does not check
                // it, so an out-of-range response value is stored unchanged.
                this.PercentageFractionalReserveSpecified = true;
            }
        }

    /// <summary>
    ///
    /// volume space used in percentage
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("percentage-size-used")]
        public int? PercentageSizeUsed {
            get {
                return this.PercentageSizeUsedField;
            }
            set {
                this.PercentageSizeUsedField = value;
                // Percentages in this class mix int? and long?. PercentageSizeUsed is int?, while
                // PercentageSnapshotReserveUsed and PhysicalUsedPercent are long?. Changing one of
                // these types changes which response values parse without an exception.
                this.PercentageSizeUsedSpecified = true;
            }
        }

    /// <summary>
    ///
    /// volume snapshot reserve size in percentage
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("percentage-snapshot-reserve")]
        public int? PercentageSnapshotReserve {
            get {
                return this.PercentageSnapshotReserveField;
            }
            set {
                this.PercentageSnapshotReserveField = value;
                this.PercentageSnapshotReserveSpecified = true;
            }
        }

    /// <summary>
    ///
    /// percentage of snapshot reserve that has been used.
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("percentage-snapshot-reserve-used")]
        public long? PercentageSnapshotReserveUsed {
            get {
                return this.PercentageSnapshotReserveUsedField;
            }
            set {
                this.PercentageSnapshotReserveUsedField = value;
                this.PercentageSnapshotReserveUsedSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate Physical space taken by filesystem (in bytes).
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("physical-used")]
        public decimal? PhysicalUsed {
            get {
                return this.PhysicalUsedField;
            }
            set {
                this.PhysicalUsedField = value;
                this.PhysicalUsedSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate Physical space taken by filesystem as a percentage value.
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("physical-used-percent")]
        public long? PhysicalUsedPercent {
            get {
                return this.PhysicalUsedPercentField;
            }
            set {
                this.PhysicalUsedPercentField = value;
                this.PhysicalUsedPercentSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate Current file system size in bytes
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("size")]
        public decimal? Size {
            get {
                return this.SizeField;
            }
            set {
                this.SizeField = value;
                // Size and SizeTotal carry the same description, but they are separate elements
                // and neither is computed from the other here.
                this.SizeSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate File System Size Available in Bytes
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("size-available")]
        public decimal? SizeAvailable {
            get {
                return this.SizeAvailableField;
            }
            set {
                this.SizeAvailableField = value;
                // Values are kept as received. This class neither computes nor checks any relation
                // between size-available, size-used and size-total.
                this.SizeAvailableSpecified = true;
            }
        }

    /// <summary>
    ///
    /// size of snapshot that could be reclaimed if all snapshot are deleted
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("size-available-for-snapshots")]
        public decimal? SizeAvailableForSnapshots {
            get {
                return this.SizeAvailableForSnapshotsField;
            }
            set {
                this.SizeAvailableForSnapshotsField = value;
                this.SizeAvailableForSnapshotsSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate Current file system size in bytes
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("size-total")]
        public decimal? SizeTotal {
            get {
                return this.SizeTotalField;
            }
            set {
                this.SizeTotalField = value;
                this.SizeTotalSpecified = true;
            }
        }

    /// <summary>
    ///
    /// Current space used in bytes for data.
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("size-used")]
        public decimal? SizeUsed {
            get {
                return this.SizeUsedField;
            }
            set {
                this.SizeUsedField = value;
                this.SizeUsedSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate size of snapshot reserved for the volume
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("size-used-by-snapshots")]
        public decimal? SizeUsedBySnapshots {
            get {
                return this.SizeUsedBySnapshotsField;
            }
            set {
                this.SizeUsedBySnapshotsField = value;
                this.SizeUsedBySnapshotsSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate size of snapshot reserved area in percentage
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("snapshot-reserve-size")]
        public decimal? SnapshotReserveSize {
            get {
                return this.SnapshotReserveSizeField;
            }
            set {
                this.SnapshotReserveSizeField = value;
                this.SnapshotReserveSizeSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate volume space usage threshold (in percentage)
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("space-full-threshold-percent")]
        public int? SpaceFullThresholdPercent {
            get {
                return this.SpaceFullThresholdPercentField;
            }
            set {
                this.SpaceFullThresholdPercentField = value;
                // SpaceFullThresholdPercent and SpaceNearlyFullThresholdPercent are independent
                // int? values, and nothing here checks their order.
                this.SpaceFullThresholdPercentSpecified = true;
            }
        }

    /// <summary>
    ///
    /// use for indicate GuaranteeType for space reservations
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("space-guarantee")]
        public string SpaceGuarantee {
            get {
                return this.SpaceGuaranteeField;
            }
            set {
                // String members such as SpaceGuarantee have no Specified flag, and XmlSerializer
                // omits them when null.
                this.SpaceGuaranteeField = value;
            }
        }

    /// <summary>
    ///
    /// s volume option space_mgmt_try_first
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("space-mgmt-option-try-first")]
        public string SpaceMgmtOptionTryFirst {
            get {
                return this.SpaceMgmtOptionTryFirstField;
            }
            set {
                // This carries the option value as the server's text. No list of accepted values
                // is defined in this class.
                this.SpaceMgmtOptionTryFirstField = value;
            }
        }

    /// <summary>
    ///
    /// use for indicate volume space usage nearly full threshold (in percentage)
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("space-nearly-full-threshold-percent")]
        public int? SpaceNearlyFullThresholdPercent {
            get {
                return this.SpaceNearlyFullThresholdPercentField;
            }
            set {
                this.SpaceNearlyFullThresholdPercentField = value;
                // Copying this object property by property raises every flag, so the copy
                // serializes elements the source may have left out.
                this.SpaceNearlyFullThresholdPercentSpecified = true;
            }
        }
    }
}
