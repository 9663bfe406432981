/*
 * Maps one footprint-info element, which gives the space a volume takes up split into categories.
 * Each category has a size and a percentage. Every numeric member follows one pattern: a nullable
 * backing field, a public property whose setter also raises a matching public Specified flag, and
 * that flag marked XmlIgnore. XmlSerializer reads each flag to decide whether to write the
 * element, and sets it when it reads the element, so a reported zero can be told apart from a
 * value the reply left out. Volume and Vserver are plain strings naming whose figures these are.
 */
namespace GaldaLor.Filer.Cluster.Volume {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

/// <summary>
/// The contents of this element describe the amount of space used by various categories,
///  in kilobytes, in a volume. In addition to individually identifying space used by various
///  components like 'volume-blocks', each of these elements has a matching element which ends with the word 'percent' 
///  which identifies the space used as a percentage of the total volume size (volume + snapshot) as well.
/// N.B. In case of Flash Pool aggregates, SSD cache information is not accounted in the total-footprint.
///  All other sizes are calculated only at the hybrid aggregate level and hence included in the total aggregate footprint.
/// The total-footprint element which identifies the total footprint of a component for a volume.
/// </summary>
[XmlRoot("footprint-info")]
public class FootprintInfo : GaldaLor.NaSerializable {
    
    /// <summary>
    /// Sizes are decimal? rather than long, so large figures parse without overflow. The paired
    /// percent is a whole-number int?.
    /// </summary>
    [XmlElement("dedupe-metafiles-footprint")]
    public decimal? DedupeMetafilesFootprint {
        get {
            return this.DedupeMetafilesFootprintField;
        }
        set {
            this.DedupeMetafilesFootprintField = value;
            // The flag is raised on every assignment, including assigning null, so clearing the
            // property does not reset it. Set the flag back to false by hand to drop the element
            // from written XML.
            this.DedupeMetafilesFootprintSpecified = true;
        }
    }
    private decimal? DedupeMetafilesFootprintField;
    /// <summary>
    /// XmlIgnore keeps the flag itself out of the XML. XmlSerializer pairs the flag with its
    /// property by name, so renaming only one of them breaks the link.
    /// </summary>
    [XmlIgnore]
    public bool DedupeMetafilesFootprintSpecified;
    
    /// <summary>
    /// A size and its percent are independent members, and nothing here keeps them consistent with
    /// each other or checks that the percent lies in 0 to 100.
    /// </summary>
    [XmlElement("dedupe-metafiles-footprint-percent")]
    public int? DedupeMetafilesFootprintPercent {
        get {
            return this.DedupeMetafilesFootprintPercentField;
        }
        set {
            this.DedupeMetafilesFootprintPercentField = value;
            this.DedupeMetafilesFootprintPercentSpecified = true;
        }
    }
    private int? DedupeMetafilesFootprintPercentField;
    [XmlIgnore]
    public bool DedupeMetafilesFootprintPercentSpecified;
    
    /// <summary>
    /// Temporary dedupe metafile space is its own element apart from the persistent metafile space
    /// above. This class never adds the two together.
    /// </summary>
    [XmlElement("dedupe-metafiles-temporary-footprint")]
    public decimal? DedupeMetafilesTemporaryFootprint {
        get {
            return this.DedupeMetafilesTemporaryFootprintField;
        }
        set {
            this.DedupeMetafilesTemporaryFootprintField = value;
            this.DedupeMetafilesTemporaryFootprintSpecified = true;
        }
    }
    private decimal? DedupeMetafilesTemporaryFootprintField;
    [XmlIgnore]
    public bool DedupeMetafilesTemporaryFootprintSpecified;
    
    [XmlElement("dedupe-metafiles-temporary-footprint-percent")]
    public int? DedupeMetafilesTemporaryFootprintPercent {
        get {
            return this.DedupeMetafilesTemporaryFootprintPercentField;
        }
        set {
            this.DedupeMetafilesTemporaryFootprintPercentField = value;
            this.DedupeMetafilesTemporaryFootprintPercentSpecified = true;
        }
    }
    private int? DedupeMetafilesTemporaryFootprintPercentField;
    [XmlIgnore]
    public bool DedupeMetafilesTemporaryFootprintPercentSpecified;
    
    /// <summary>
    /// Example: a reply with delayed-free-footprint 2048 and no percent element leaves
    /// DelayedFreeFootprint at 2048 with its flag true. DelayedFreeFootprintPercent stays null with
    /// its flag false.
    /// </summary>
    [XmlElement("delayed-free-footprint")]
    public decimal? DelayedFreeFootprint {
        get {
            return this.DelayedFreeFootprintField;
        }
        set {
            this.DelayedFreeFootprintField = value;
            this.DelayedFreeFootprintSpecified = true;
        }
    }
    private decimal? DelayedFreeFootprintField;
    [XmlIgnore]
    public bool DelayedFreeFootprintSpecified;
    
    [XmlElement("delayed-free-footprint-percent")]
    public int? DelayedFreeFootprintPercent {
        get {
            return this.DelayedFreeFootprintPercentField;
        }
        set {
            this.DelayedFreeFootprintPercentField = value;
            this.DelayedFreeFootprintPercentSpecified = true;
        }
    }
    private int? DelayedFreeFootprintPercentField;
    [XmlIgnore]
    public bool DelayedFreeFootprintPercentSpecified;
    
    /// <summary>
    /// This pair's element names lack the footprint suffix the other categories use. The property
    /// names follow the element names exactly, since XmlSerializer matches only the element name
    /// given here.
    /// </summary>
    [XmlElement("file-operation-metadata")]
    public decimal? FileOperationMetadata {
        get {
            return this.FileOperationMetadataField;
        }
        set {
            this.FileOperationMetadataField = value;
            this.FileOperationMetadataSpecified = true;
        }
    }
    private decimal? FileOperationMetadataField;
    [XmlIgnore]
    public bool FileOperationMetadataSpecified;
    
    /// <summary>
    /// The percent is an int?, so a fractional percentage in the XML would fail to parse rather
    /// than round.
    /// </summary>
    [XmlElement("file-operation-metadata-percent")]
    public int? FileOperationMetadataPercent {
        get {
            return this.FileOperationMetadataPercentField;
        }
        set {
            this.FileOperationMetadataPercentField = value;
            this.FileOperationMetadataPercentSpecified = true;
        }
    }
    private int? FileOperationMetadataPercentField;
    [XmlIgnore]
    public bool FileOperationMetadataPercentSpecified;
    
    /// <summary>
    /// FlexVol metadata is reported as its own category with the same size and percent pattern.
    /// </summary>
    [XmlElement("flexvol-metadata-footprint")]
    public decimal? FlexvolMetadataFootprint {
        get {
            return this.FlexvolMetadataFootprintField;
        }
        set {
            this.FlexvolMetadataFootprintField = value;
            this.FlexvolMetadataFootprintSpecified = true;
        }
    }
    private decimal? FlexvolMetadataFootprintField;
    [XmlIgnore]
    public bool FlexvolMetadataFootprintSpecified;
    
    [XmlElement("flexvol-metadata-footprint-percent")]
    public int? FlexvolMetadataFootprintPercent {
        get {
            return this.FlexvolMetadataFootprintPercentField;
        }
        set {
            this.FlexvolMetadataFootprintPercentField = value;
            this.FlexvolMetadataFootprintPercentSpecified = true;
        }
    }
    private int? FlexvolMetadataFootprintPercentField;
    [XmlIgnore]
    public bool FlexvolMetadataFootprintPercentSpecified;
    
    /// <summary>
    /// SnapMirror destination space follows the same pattern. Its flag stays false when the reply
    /// omits the element.
    /// </summary>
    [XmlElement("snapmirror-destination-footprint")]
    public decimal? SnapmirrorDestinationFootprint {
        get {
            return this.SnapmirrorDestinationFootprintField;
        }
        set {
            this.SnapmirrorDestinationFootprintField = value;
            this.SnapmirrorDestinationFootprintSpecified = true;
        }
    }
    private decimal? SnapmirrorDestinationFootprintField;
    [XmlIgnore]
    public bool SnapmirrorDestinationFootprintSpecified;
    
    [XmlElement("snapmirror-destination-footprint-percent")]
    public int? SnapmirrorDestinationFootprintPercent {
        get {
            return this.SnapmirrorDestinationFootprintPercentField;
        }
        set {
            this.SnapmirrorDestinationFootprintPercentField = value;
            this.SnapmirrorDestinationFootprintPercentSpecified = true;
        }
    }
    private int? SnapmirrorDestinationFootprintPercentField;
    [XmlIgnore]
    public bool SnapmirrorDestinationFootprintPercentSpecified;
    
    /// <summary>
    /// Tape backup metafile space follows the same size and percent pattern.
    /// </summary>
    [XmlElement("tape-backup-metafiles-footprint")]
    public decimal? TapeBackupMetafilesFootprint {
        get {
            return this.TapeBackupMetafilesFootprintField;
        }
        set {
            this.TapeBackupMetafilesFootprintField = value;
            this.TapeBackupMetafilesFootprintSpecified = true;
        }
    }
    private decimal? TapeBackupMetafilesFootprintField;
    [XmlIgnore]
    public bool TapeBackupMetafilesFootprintSpecified;
    
    [XmlElement("tape-backup-metafiles-footprint-percent")]
    public int? TapeBackupMetafilesFootprintPercent {
        get {
            return this.TapeBackupMetafilesFootprintPercentField;
        }
        set {
            this.TapeBackupMetafilesFootprintPercentField = value;
            this.TapeBackupMetafilesFootprintPercentSpecified = true;
        }
    }
    private int? TapeBackupMetafilesFootprintPercentField;
    [XmlIgnore]
    public bool TapeBackupMetafilesFootprintPercentSpecified;
    
    /// <summary>
    /// TotalFootprint is read as sent and never derived from the category members. Code that sums
    /// the categories gets no check from this class against this figure.
    /// </summary>
    [XmlElement("total-footprint")]
    public decimal? TotalFootprint {
        get {
            return this.TotalFootprintField;
        }
        set {
            this.TotalFootprintField = value;
            this.TotalFootprintSpecified = true;
        }
    }
    private decimal? TotalFootprintField;
    [XmlIgnore]
    public bool TotalFootprintSpecified;
    
    /// <summary>
    /// The total percent has its own flag, so it can be present while the total size is absent, or
    /// the other way round.
    /// </summary>
    [XmlElement("total-footprint-percent")]
    public int? TotalFootprintPercent {
        get {
            return this.TotalFootprintPercentField;
        }
        set {
            this.TotalFootprintPercentField = value;
            this.TotalFootprintPercentSpecified = true;
        }
    }
    private int? TotalFootprintPercentField;
    [XmlIgnore]
    public bool TotalFootprintPercentSpecified;
    
    /// <summary>
    /// Volume has no Specified flag. As a reference type, a null value alone leaves the element out
    /// of written XML.
    /// </summary>
    [XmlElement("volume")]
    public string Volume {
        get {
            return this.VolumeField;
        }
        set {
            this.VolumeField = value;
        }
    }
    private string VolumeField;
    
    /// <summary>
    /// Volume block space is the volume's own data category, reported with its percent in the same
    /// pattern.
    /// </summary>
    [XmlElement("volume-blocks-footprint")]
    public decimal? VolumeBlocksFootprint {
        get {
            return this.VolumeBlocksFootprintField;
        }
        set {
            this.VolumeBlocksFootprintField = value;
            this.VolumeBlocksFootprintSpecified = true;
        }
    }
    private decimal? VolumeBlocksFootprintField;
    [XmlIgnore]
    public bool VolumeBlocksFootprintSpecified;
    
    [XmlElement("volume-blocks-footprint-percent")]
    public int? VolumeBlocksFootprintPercent {
        get {
            return this.VolumeBlocksFootprintPercentField;
        }
        set {
            this.VolumeBlocksFootprintPercentField = value;
            this.VolumeBlocksFootprintPercentSpecified = true;
        }
    }
    private int? VolumeBlocksFootprintPercentField;
    [XmlIgnore]
    public bool VolumeBlocksFootprintPercentSpecified;
    
    /// <summary>
    /// The guarantee footprint is another independent category. No member here sums the guarantee
    /// space into volume blocks or into the total.
    /// </summary>
    [XmlElement("volume-guarantee-footprint")]
    public decimal? VolumeGuaranteeFootprint {
        get {
            return this.VolumeGuaranteeFootprintField;
        }
        set {
            this.VolumeGuaranteeFootprintField = value;
            this.VolumeGuaranteeFootprintSpecified = true;
        }
    }
    private decimal? VolumeGuaranteeFootprintField;
    [XmlIgnore]
    public bool VolumeGuaranteeFootprintSpecified;
    
    [XmlElement("volume-guarantee-footprint-percent")]
    public int? VolumeGuaranteeFootprintPercent {
        get {
            return this.VolumeGuaranteeFootprintPercentField;
        }
        set {
            this.VolumeGuaranteeFootprintPercentField = value;
            this.VolumeGuaranteeFootprintPercentSpecified = true;
        }
    }
    private int? VolumeGuaranteeFootprintPercentField;
    [XmlIgnore]
    public bool VolumeGuaranteeFootprintPercentSpecified;
    
    /// <summary>
    /// Vserver together with Volume identifies the volume the figures belong to. Both are optional
    /// strings, and nothing here requires either one.
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
        get {
            return this.VserverField;
        }
        set {
            this.VserverField = value;
        }
    }
    private string VserverField;
}
}
