/*
 * Describes aggregate data for XML exchange: relocation status, RAID group state, per-disk
 * details, and an offline request paired with an empty result type. Every class is a plain
 * property bag that System.Xml.Serialization reads and writes through the element names in its
 * attributes, with no logic beyond storing values. Optional value-type members come in pairs: a
 * Nullable backing field and a public XxxSpecified flag. Each setter raises the flag, and
 * XmlSerializer uses it to decide whether the element is written. AggrOffline derives from
 * NaApi<AggrOfflineResult>, which ties the request type to the result type it is answered with.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr
{
    using System = global::System;
    // aggr-relocation-info
    // Aggregate Relocation Status
    [System.Xml.Serialization.XmlRootAttribute("aggr-relocation-info")]
    public partial class AggrRelocationInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// All four members are strings, so none needs a Specified flag. XmlSerializer leaves out
        /// an element whose string is null and writes it, empty, when the string is "".
        /// </summary>
        private string AggregateField;
        private string DestinationField;
        private string RelocationStatusField;
        private string SourceNodeField;
        /// <summary>
        /// The element names set here, not the property names, are what appear in the XML, so
        /// renaming a property does not change the format.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("aggregate")]
        public string Aggregate {
            get {
                return this.AggregateField;
            }
            set {
                this.AggregateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("destination")]
        public string Destination {
            get {
                return this.DestinationField;
            }
            set {
                this.DestinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("relocation-status")]
        public string RelocationStatus {
            get {
                return this.RelocationStatusField;
            }
            set {
                this.RelocationStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("source-node")]
        public string SourceNode {
            get {
                return this.SourceNodeField;
            }
            set {
                this.SourceNodeField = value;
            }
        }
    }

    // aggr-raidgroup-entity-info
    [System.Xml.Serialization.XmlRootAttribute("aggr-raidgroup-entity-info")]
    public partial class AggrRaidgroupEntityInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Each Nullable field that is paired with a Specified flag is optional in the output.
        /// XmlSerializer writes "is-rg-recomputing-parity" only while
        /// IsRgRecomputingParitySpecified is true, and sets that flag itself when it reads the
        /// element.
        /// </summary>
        private Nullable<bool> IsRgRecomputingParityField;
        /// <summary>
        /// The flag is public because XmlSerializer reads and writes it by name. XmlIgnore keeps
        /// the flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRgRecomputingParitySpecified;
        private Nullable<bool> IsRgReconstructingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRgReconstructingSpecified;
        private Nullable<bool> IsScrubActiveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsScrubActiveSpecified;
        /// <summary>
        /// Raidgroup, checksum style, RAID type and status are free strings. No set of allowed
        /// values is checked here.
        /// </summary>
        private string RaidgroupField;
        private string RgCksumstyleField;
        private string RgRaidtypeField;
        /// <summary>
        /// The percentages are plain int? values with no range check. A reply carrying 150 or -1 is
        /// stored as given.
        /// </summary>
        private Nullable<int> RgReconsPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RgReconsPercentSpecified;
        private Nullable<int> RgReparityPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RgReparityPercentSpecified;
        private string RgStatusField;
        private Nullable<int> ScrubPercentCompleteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScrubPercentCompleteSpecified;
        [System.Xml.Serialization.XmlElementAttribute("is-rg-recomputing-parity")]
        public Nullable<bool> IsRgRecomputingParity {
            get {
                return this.IsRgRecomputingParityField;
            }
            // Assigning any value marks the element as specified, including null. To drop it from
            // the output again, set IsRgRecomputingParitySpecified back to false directly.
            set {
                this.IsRgRecomputingParityField = value;
                // The flag is raised only on set, never lowered. An object reused for a second
                // request keeps sending every element that was ever assigned.
                this.IsRgRecomputingParitySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-rg-reconstructing")]
        public Nullable<bool> IsRgReconstructing {
            get {
                return this.IsRgReconstructingField;
            }
            set {
                this.IsRgReconstructingField = value;
                this.IsRgReconstructingSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-scrub-active")]
        public Nullable<bool> IsScrubActive {
            get {
                return this.IsScrubActiveField;
            }
            set {
                this.IsScrubActiveField = value;
                this.IsScrubActiveSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("raidgroup")]
        public string Raidgroup {
            get {
                return this.RaidgroupField;
            }
            set {
                this.RaidgroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rg-cksumstyle")]
        public string RgCksumstyle {
            get {
                return this.RgCksumstyleField;
            }
            set {
                this.RgCksumstyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rg-raidtype")]
        public string RgRaidtype {
            get {
                return this.RgRaidtypeField;
            }
            set {
                this.RgRaidtypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rg-recons-percent")]
        public Nullable<int> RgReconsPercent {
            get {
                return this.RgReconsPercentField;
            }
            set {
                this.RgReconsPercentField = value;
                // The same set-then-flag order applies here. After RgReconsPercent = 40, the flag
                // is true and "rg-recons-percent" is written with 40.
                this.RgReconsPercentSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rg-reparity-percent")]
        public Nullable<int> RgReparityPercent {
            get {
                return this.RgReparityPercentField;
            }
            set {
                this.RgReparityPercentField = value;
                this.RgReparityPercentSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rg-status")]
        public string RgStatus {
            get {
                return this.RgStatusField;
            }
            set {
                this.RgStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("scrub-percent-complete")]
        public Nullable<int> ScrubPercentComplete {
            get {
                return this.ScrubPercentCompleteField;
            }
            set {
                this.ScrubPercentCompleteField = value;
                this.ScrubPercentCompleteSpecified = true;
            }
        }
    }

    // aggr-offline
    [System.Xml.Serialization.XmlRootAttribute("aggr-offline")]
    public partial class AggrOffline : global::GaldaLor.NaApi<AggrOfflineResult> {
        /// <summary>
        /// Aggregate and Plex are strings with no flag, so null means omitted. ForceOffline and
        /// UnmountVolumes are optional booleans sent only once assigned.
        /// </summary>
        private string AggregateField;
        private Nullable<bool> ForceOfflineField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceOfflineSpecified;
        private string PlexField;
        private Nullable<bool> UnmountVolumesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UnmountVolumesSpecified;
        /// <summary>
        /// Nothing here requires Aggregate to be set. A request built without it serializes with
        /// the element missing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("aggregate")]
        public string Aggregate {
            get {
                return this.AggregateField;
            }
            set {
                this.AggregateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("force-offline")]
        public Nullable<bool> ForceOffline {
            get {
                return this.ForceOfflineField;
            }
            set {
                // Assigning ForceOffline = false still sends "force-offline" with false, because
                // the flag is raised. Leaving it unassigned sends no element at all.
                this.ForceOfflineField = value;
                this.ForceOfflineSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("plex")]
        public string Plex {
            get {
                return this.PlexField;
            }
            set {
                this.PlexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("unmount-volumes")]
        public Nullable<bool> UnmountVolumes {
            get {
                return this.UnmountVolumesField;
            }
            set {
                // Same as ForceOffline: the element appears as soon as the property is assigned,
                // whatever the value.
                this.UnmountVolumesField = value;
                this.UnmountVolumesSpecified = true;
            }
        }
    }

    /// <summary>
    /// The root name "results" is shared by every result class in these files, so the element alone
    /// does not say which class it is. The pairing comes from the type argument of the matching
    /// NaApi request. This class adds no members to ApiResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class AggrOfflineResult : global::GaldaLor.ApiResult
    {
    }

    // aggr-disk-info
    [System.Xml.Serialization.XmlRootAttribute("aggr-disk-info")]
    public partial class AggrDiskInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Disk fields mix three kinds of member. Strings are omitted when null. Nullable values
        /// with Specified flags are optional. PhysicalSize and UsableSize are plain decimals with
        /// no flag.
        /// </summary>
        private Nullable<int> CopyPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CopyPercentSpecified;
        private string DiskField;
        /// <summary>
        /// DiskRpm and EffectiveDiskRpm are long? rather than int? and carry their own Specified
        /// flags, like the booleans below.
        /// </summary>
        private Nullable<long> DiskRpmField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskRpmSpecified;
        private string DiskTypeField;
        private Nullable<long> EffectiveDiskRpmField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EffectiveDiskRpmSpecified;
        private string EffectiveDiskTypeField;
        private Nullable<bool> IsCacheField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCacheSpecified;
        private Nullable<bool> IsEvacuatingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEvacuatingSpecified;
        private Nullable<bool> IsOfflineField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOfflineSpecified;
        private Nullable<bool> IsReconsActiveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReconsActiveSpecified;
        private Nullable<bool> IsReplacingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReplacingSpecified;
        private Nullable<bool> IsSdcActiveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSdcActiveSpecified;
        private Nullable<bool> IsSickField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSickSpecified;
        /// <summary>
        /// A non-nullable decimal with no Specified flag is always written. An object whose size
        /// was never set still sends "physical-size" with 0, and on read a missing element and a
        /// zero both leave 0.
        /// </summary>
        private decimal PhysicalSizeField;
        private string PositionField;
        private Nullable<int> ReconstructionPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReconstructionPercentSpecified;
        private string SyncmirrorPoolField;
        /// <summary>
        /// UsableSize follows PhysicalSize: always serialized, 0 by default, and never
        /// distinguishable from absent.
        /// </summary>
        private decimal UsableSizeField;
        [System.Xml.Serialization.XmlElementAttribute("copy-percent")]
        public Nullable<int> CopyPercent {
            get {
                return this.CopyPercentField;
            }
            set {
                this.CopyPercentField = value;
                // The flag is raised alongside the value, so reading CopyPercent back after
                // deserializing tells nothing about presence. Check CopyPercentSpecified for that.
                this.CopyPercentSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk")]
        public string Disk {
            get {
                return this.DiskField;
            }
            set {
                this.DiskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk-rpm")]
        public Nullable<long> DiskRpm {
            get {
                return this.DiskRpmField;
            }
            set {
                this.DiskRpmField = value;
                // Setting DiskRpm to null keeps DiskRpmSpecified true. Only resetting the flag
                // removes the element.
                this.DiskRpmSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk-type")]
        public string DiskType {
            get {
                return this.DiskTypeField;
            }
            set {
                this.DiskTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("effective-disk-rpm")]
        public Nullable<long> EffectiveDiskRpm {
            get {
                return this.EffectiveDiskRpmField;
            }
            set {
                this.EffectiveDiskRpmField = value;
                this.EffectiveDiskRpmSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("effective-disk-type")]
        public string EffectiveDiskType {
            get {
                return this.EffectiveDiskTypeField;
            }
            set {
                this.EffectiveDiskTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-cache")]
        public Nullable<bool> IsCache {
            get {
                return this.IsCacheField;
            }
            set {
                this.IsCacheField = value;
                this.IsCacheSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-evacuating")]
        public Nullable<bool> IsEvacuating {
            get {
                return this.IsEvacuatingField;
            }
            set {
                this.IsEvacuatingField = value;
                this.IsEvacuatingSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-offline")]
        public Nullable<bool> IsOffline {
            get {
                return this.IsOfflineField;
            }
            set {
                this.IsOfflineField = value;
                this.IsOfflineSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-recons-active")]
        public Nullable<bool> IsReconsActive {
            get {
                return this.IsReconsActiveField;
            }
            set {
                this.IsReconsActiveField = value;
                this.IsReconsActiveSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-replacing")]
        public Nullable<bool> IsReplacing {
            get {
                return this.IsReplacingField;
            }
            set {
                this.IsReplacingField = value;
                this.IsReplacingSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-sdc-active")]
        public Nullable<bool> IsSdcActive {
            get {
                return this.IsSdcActiveField;
            }
            set {
                this.IsSdcActiveField = value;
                this.IsSdcActiveSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-sick")]
        public Nullable<bool> IsSick {
            get {
                return this.IsSickField;
            }
            set {
                this.IsSickField = value;
                this.IsSickSpecified = true;
            }
        }
        
        /// <summary>
        /// Unlike the other numeric members, this setter touches no flag, because PhysicalSize has
        /// none and is always emitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("physical-size")]
        public decimal PhysicalSize {
            get {
                return this.PhysicalSizeField;
            }
            set {
                this.PhysicalSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public string Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
            }
        }
        
        /// <summary>
        /// ReconstructionPercent is an int? with no range check, kept apart from CopyPercent even
        /// though both are percentages.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("reconstruction-percent")]
        public Nullable<int> ReconstructionPercent {
            get {
                return this.ReconstructionPercentField;
            }
            set {
                this.ReconstructionPercentField = value;
                this.ReconstructionPercentSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("syncmirror-pool")]
        public string SyncmirrorPool {
            get {
                return this.SyncmirrorPoolField;
            }
            set {
                this.SyncmirrorPoolField = value;
            }
        }
        
        /// <summary>
        /// Same always-written decimal as PhysicalSize. Leaving it unset sends 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("usable-size")]
        public decimal UsableSize {
            get {
                return this.UsableSizeField;
            }
            set {
                this.UsableSizeField = value;
            }
        }
    }
}
