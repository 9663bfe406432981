/*
 * XML shapes for two volume listing calls plus three element types for volume details.
 * VolumeScrubListInfo and VolumeListInfo each send a name string and an optional verbose switch.
 * Their replies read scrub-details and volumes wrappers into arrays of ScrubDetailInfo and
 * VolumeInfo. Volume64bitUpgradeCheckInfo, SisInfo and CloneParentInfo derive from
 * GaldaLor.NaSerializable and describe elements rather than calls. Every numeric value is
 * nullable, so an element missing from a reply reads back as null instead of zero.
 * Volume64bitUpgradeCheckInfo also keeps a private flag per value that its setters raise, while
 * SisInfo keeps none.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Volume {
    using System = global::System;
    using global::System.Xml.Serialization;
    using global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("volume-scrub-list-info")]
    public partial class VolumeScrubListInfo : GaldaLor.NaApi<VolumeScrubListInfoResult> {
        
        /// <summary>
        /// Sent as the name element; null omits it.
        /// </summary>
        private string NameField;
        
        /// <summary>
        /// Three-state: null when never set, otherwise true or false.
        /// </summary>
        private Nullable<bool> VerboseField;
        
        /// <summary>
        /// Raised by the Verbose setter on every assignment, including null, and never lowered, so
        /// it can be true while Verbose is null.
        /// </summary>
        private bool VerboseSpecified;

        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("verbose")]
        public bool? Verbose {
            get {
                return this.VerboseField;
            }
            set {
                this.VerboseField = value;
                this.VerboseSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VolumeScrubListInfoResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Null when the reply lacks scrub-details; an empty wrapper yields a zero-length array.
        /// </summary>
        private ScrubDetailInfo[] ScrubDetailsField;

        /// <summary>
        /// Attribute order does not matter here: XmlArray names the scrub-details wrapper and
        /// XmlArrayItem names the scrub-detail-info children.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("scrub-detail-info")]
        [System.Xml.Serialization.XmlArrayAttribute("scrub-details")]
        public ScrubDetailInfo[] ScrubDetails {
            get {
                return this.ScrubDetailsField;
            }
            set {
                this.ScrubDetailsField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("volume-list-info")]
    public partial class VolumeListInfo : GaldaLor.NaApi<VolumeListInfoResult> {
        
        /// <summary>
        /// Same three-state verbose switch as in VolumeScrubListInfo, with its own flag below.
        /// </summary>
        private Nullable<bool> VerboseField;
        
        private bool VerboseSpecified;
        
        /// <summary>
        /// Volume name sent as the volume element; null omits it.
        /// </summary>
        private string VolumeField;

        [System.Xml.Serialization.XmlElementAttribute("verbose")]
        public bool? Verbose {
            get {
                return this.VerboseField;
            }
            set {
                this.VerboseField = value;
                this.VerboseSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VolumeListInfoResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// One VolumeInfo per volume-info child, in document order; null when the volumes wrapper
        /// is missing, so check before iterating.
        /// </summary>
        private VolumeInfo[] VolumesField;

        [System.Xml.Serialization.XmlArrayAttribute("volumes")]
        [System.Xml.Serialization.XmlArrayItemAttribute("volume-info")]
        public VolumeInfo[] Volumes {
            get {
                return this.VolumesField;
            }
            set {
                this.VolumesField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("volume-64bit-upgrade-check-info")]
    public partial class Volume64bitUpgradeCheckInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Decimal keeps the digits as read, so 12.5 stays 12.5 with no binary floating-point
        /// rounding.
        /// </summary>
        private Nullable<decimal> AgeField;
        
        /// <summary>
        /// Raised by the Age setter on every assignment; like the other flags in this class, it is
        /// never cleared.
        /// </summary>
        private bool AgeSpecified;
        
        /// <summary>
        /// Decimal rather than long, so a value above long.MaxValue (9,223,372,036,854,775,807)
        /// still parses, up to decimal's limit of about 7.9e28.
        /// </summary>
        private Nullable<decimal> AvailableSpaceField;
        
        private bool AvailableSpaceSpecified;
        
        /// <summary>
        /// An int, unlike the decimal space values around it; a capacity element above
        /// 2,147,483,647 makes deserialization fail instead of reading as null.
        /// </summary>
        private Nullable<int> CapacityField;
        
        private bool CapacitySpecified;
        
        /// <summary>
        /// Same decimal range as AvailableSpace and UsedSpace.
        /// </summary>
        private Nullable<decimal> GrowSpaceField;
        
        private bool GrowSpaceSpecified;
        
        /// <summary>
        /// Nullable long; null when no last-errno element was read or set.
        /// </summary>
        private Nullable<long> LastErrnoField;
        
        private bool LastErrnoSpecified;
        
        /// <summary>
        /// Read independently of AvailableSpace; nothing here checks that used plus available
        /// matches any total.
        /// </summary>
        private Nullable<decimal> UsedSpaceField;
        
        private bool UsedSpaceSpecified;

        [System.Xml.Serialization.XmlElementAttribute("age")]
        public decimal? Age {
            get {
                return this.AgeField;
            }
            set {
                this.AgeField = value;
                // Runs even for null, so after Age = null, Age is null and AgeSpecified is true.
                this.AgeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("available-space")]
        public decimal? AvailableSpace {
            get {
                return this.AvailableSpaceField;
            }
            set {
                this.AvailableSpaceField = value;
                this.AvailableSpaceSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("capacity")]
        public int? Capacity {
            get {
                return this.CapacityField;
            }
            set {
                this.CapacityField = value;
                this.CapacitySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("grow-space")]
        public decimal? GrowSpace {
            get {
                return this.GrowSpaceField;
            }
            set {
                this.GrowSpaceField = value;
                this.GrowSpaceSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-errno")]
        public long? LastErrno {
            get {
                return this.LastErrnoField;
            }
            set {
                this.LastErrnoField = value;
                // Set even when null is assigned, as with every setter in this class.
                this.LastErrnoSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("used-space")]
        public decimal? UsedSpace {
            get {
                return this.UsedSpaceField;
            }
            set {
                this.UsedSpaceField = value;
                this.UsedSpaceSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("sis-info")]
    public partial class SisInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// No Specified flags in this class; a null value alone marks a missing element.
        /// </summary>
        private Nullable<long> CompressSavedField;
        
        private Nullable<long> DedupSavedField;
        
        /// <summary>
        /// Begin, end and error values stay raw strings; no date or time parsing happens here, so
        /// their format is whatever the reply contains.
        /// </summary>
        private string LastOperationBeginField;
        
        private string LastOperationEndField;
        
        private string LastOperationErrorField;

        /// <summary>
        /// A decimal, so it shares the wider range of SizeSaved and SizeShared rather than the long
        /// range of the saved counts.
        /// </summary>
        private Nullable<decimal> LastOperationSizeField;
        
        /// <summary>
        /// The three percent-* values are long and percentage-saved is int; nothing here checks a 0
        /// to 100 range.
        /// </summary>
        private Nullable<long> PercentCompressSavedField;
        
        private Nullable<long> PercentDedupSavedField;
        
        /// <summary>
        /// Stored as read, not derived from the other two percent values.
        /// </summary>
        private Nullable<long> PercentTotalSavedField;
        
        /// <summary>
        /// An int, so unlike the long percent-* values, a number above 2,147,483,647 fails to
        /// parse.
        /// </summary>
        private Nullable<int> PercentageSavedField;
        
        /// <summary>
        /// Progress, schedule, state, status and type are kept as free text, with no set of allowed
        /// values here.
        /// </summary>
        private string ProgressField;
        
        private string ScheduleField;

        /// <summary>
        /// Sizes use decimal while the *-saved totals use long: a total-saved of
        /// 10,000,000,000,000,000,000 fails to parse, but a size-saved of that value is read.
        /// </summary>
        private Nullable<decimal> SizeSavedField;

        private Nullable<decimal> SizeSharedField;

        /// <summary>
        /// State and status are separate elements, and nothing here checks them against each other.
        /// </summary>
        private string StateField;
        
        private string StatusField;

        /// <summary>
        /// Stored as read, not computed from CompressSaved and DedupSaved, so the three need not
        /// add up.
        /// </summary>
        private Nullable<long> TotalSavedField;

        private string TypeField;

        [System.Xml.Serialization.XmlElementAttribute("compress-saved")]
        public Nullable<long> CompressSaved {
            get {
                return this.CompressSavedField;
            }
            set {
                this.CompressSavedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dedup-saved")]
        public Nullable<long> DedupSaved {
            get {
                return this.DedupSavedField;
            }
            set {
                this.DedupSavedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-operation-begin")]
        public string LastOperationBegin {
            get {
                return this.LastOperationBeginField;
            }
            set {
                this.LastOperationBeginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-operation-end")]
        public string LastOperationEnd {
            get {
                return this.LastOperationEndField;
            }
            set {
                this.LastOperationEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-operation-error")]
        public string LastOperationError {
            get {
                return this.LastOperationErrorField;
            }
            set {
                this.LastOperationErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-operation-size")]
        public Nullable<decimal> LastOperationSize {
            get {
                return this.LastOperationSizeField;
            }
            set {
                this.LastOperationSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("percent-compress-saved")]
        public Nullable<long> PercentCompressSaved {
            get {
                return this.PercentCompressSavedField;
            }
            set {
                this.PercentCompressSavedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("percent-dedup-saved")]
        public Nullable<long> PercentDedupSaved {
            get {
                return this.PercentDedupSavedField;
            }
            set {
                this.PercentDedupSavedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("percent-total-saved")]
        public Nullable<long> PercentTotalSaved {
            get {
                return this.PercentTotalSavedField;
            }
            set {
                this.PercentTotalSavedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("percentage-saved")]
        public Nullable<int> PercentageSaved {
            get {
                return this.PercentageSavedField;
            }
            set {
                this.PercentageSavedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("progress")]
        public string Progress {
            get {
                return this.ProgressField;
            }
            set {
                this.ProgressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("schedule")]
        public string Schedule {
            get {
                return this.ScheduleField;
            }
            set {
                this.ScheduleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("size-saved")]
        public Nullable<decimal> SizeSaved {
            get {
                return this.SizeSavedField;
            }
            set {
                this.SizeSavedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("size-shared")]
        public Nullable<decimal> SizeShared {
            get {
                return this.SizeSharedField;
            }
            set {
                this.SizeSharedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("state")]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("total-saved")]
        public Nullable<long> TotalSaved {
            get {
                return this.TotalSavedField;
            }
            set {
                this.TotalSavedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("type")]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("clone-parent-info")]
    public partial class CloneParentInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Parent volume and snapshot names are two independent strings; either is null when its
        /// element is missing, and nothing here requires both.
        /// </summary>
        private string ParentSnapshotNameField;
        
        private string ParentVolumeNameField;

        [System.Xml.Serialization.XmlElementAttribute("parent-snapshot-name")]
        public string ParentSnapshotName {
            get {
                return this.ParentSnapshotNameField;
            }
            set {
                this.ParentSnapshotNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parent-volume-name")]
        public string ParentVolumeName {
            get {
                return this.ParentVolumeNameField;
            }
            set {
                this.ParentVolumeNameField = value;
            }
        }
    }
}

#pragma warning restore 1591
