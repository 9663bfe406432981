using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr {
  [XmlRoot("raidgroup-attributes")]
  public partial class RaidgroupAttributes : NaSerializable {
    private string ChecksumStyleField;
    private Nullable<bool> IsCacheTierField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCacheTierSpecified;
    private Nullable<bool> IsRecomputingParityField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRecomputingParitySpecified;
    private Nullable<bool> IsReconstructingField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReconstructingSpecified;
    private string RaidgroupNameField;
    private Nullable<long> RecomputingParityPercentageField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RecomputingParityPercentageSpecified;
    private Nullable<int> ReconstructionPercentageField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReconstructionPercentageSpecified;
    /// <summary>
    /// Specifies if the raidgroup has block checksums (BCS) or advanced zoned
    /// checksums (AZCS)
    /// Possible values:
    /// "advanced_zoned" - This specifies checksums type is advanced zoned.
    /// "none" - This specifies inconsistent checksums type.
    /// </summary>
    [XmlElement("checksum-style")]
    public string ChecksumStyle {
      get {
        // The value is not mapped to an enum, so compare it as text and let unknown styles pass
        // through.
        return this.ChecksumStyleField;
      }
      set {
        this.ChecksumStyleField = value;
      }
    }
    /// <summary>
    /// Whether the raidgroup is part of the cache tier.
    /// </summary>
    [XmlElement("is-cache-tier")]
    public Nullable<bool> IsCacheTier {
      get {
        return this.IsCacheTierField;
      }
      set {
        this.IsCacheTierField = value;
        this.IsCacheTierSpecified = true;
      }
    }
    /// <summary>
    /// Status of recomputing the raidgroup's row parity. Only one of
    /// the raidgroup's row parity drives can be recomputed at a time.
    /// </summary>
    [XmlElement("is-recomputing-parity")]
    public Nullable<bool> IsRecomputingParity {
      get {
        return this.IsRecomputingParityField;
      }
      set {
        this.IsRecomputingParityField = value;
        this.IsRecomputingParitySpecified = true;
      }
    }
    /// <summary>
    /// Status of raidgroup reconstruction. It is set to 1 if one of the
    /// raidgroup's disks are missing or failed and it is being rebuilt
    /// onto the hot spare.
    /// </summary>
    [XmlElement("is-reconstructing")]
    public Nullable<bool> IsReconstructing {
      // This is an XML boolean, so the documented "1" deserializes as true.
      get {
        return this.IsReconstructingField;
      }
      set {
        this.IsReconstructingField = value;
        this.IsReconstructingSpecified = true;
      }
    }
    /// <summary>
    /// Name of the raidgroup.
    /// </summary>
    [XmlElement("raidgroup-name")]
    public string RaidgroupName {
      get {
        return this.RaidgroupNameField;
      }
      set {
        this.RaidgroupNameField = value;
      }
    }
    /// <summary>
    /// Percentage completed in recomputing the parities.
    /// -1 indicates the information is not available or not
    /// applicable.
    /// </summary>
    [XmlElement("recomputing-parity-percentage")]
    public Nullable<long> RecomputingParityPercentage {
      // -1 means unavailable or not applicable. Test for it before treating the value as a 0-100
      // percentage.
      get {
        return this.RecomputingParityPercentageField;
      }
      set {
        this.RecomputingParityPercentageField = value;
        this.RecomputingParityPercentageSpecified = true;
      }
    }
    /// <summary>
    /// Percentage completed in reconstruction.
    /// -1 indicates information is not available or not
    /// applicable.
    /// </summary>
    [XmlElement("reconstruction-percentage")]
    public Nullable<int> ReconstructionPercentage {
      // This uses the same -1 sentinel as the parity percentage, but it is typed int rather than
      // long.
      get {
        return this.ReconstructionPercentageField;
      }
      set {
        this.ReconstructionPercentageField = value;
        this.ReconstructionPercentageSpecified = true;
      }
    }
  }
}
