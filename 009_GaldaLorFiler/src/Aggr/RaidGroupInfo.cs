/*
 * Maps one raid-group-info XML element to a plain object for XmlSerializer. Each private field
 * backs a public property, and the property's attribute gives the element name used for reading
 * and writing. The two DiskInfo arrays are read from wrapper elements that hold disk-info items.
 * Value-type properties are nullable, so an element that never arrives leaves null instead of a
 * default such as false or 0. Several of them also have a public bool XxxSpecified flag, which
 * XmlSerializer checks when writing and sets when reading. Their setters raise the same flag, so
 * an assignment from code marks the value for output.
 */
namespace GaldaLor.Filer.Aggr
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("raid-group-info")]
  public partial class RaidGroupInfo : GaldaLor.NaSerializable 
  {
    private string ChecksumStyleField;
    private DiskInfo[] ClusterDiskNamesField;
    private DiskInfo[] DisksField;
    private bool? IsCacheTierField;
    private bool? IsRecomputingParityField;
    private bool? IsReconstructingField;
    private bool? IsScrubSuspendedField;
    /// <summary>
    /// XmlIgnore keeps the flag itself out of the XML. XmlSerializer pairs it with IsScrubSuspended
    /// by name: it writes is-scrub-suspended only while the flag is true, and it sets the flag to
    /// true when it reads that element.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsScrubSuspendedSpecified;
    private int? LastScrubTimestampField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastScrubTimestampSpecified;
    private string NameField;
    private long? RecomputingParityPercentageField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RecomputingParityPercentageSpecified;
    private long? ReconstructionPercentageField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReconstructionPercentageSpecified;
    private int? ScrubPercentageCompleteField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScrubPercentageCompleteSpecified;
    [global::System.Xml.Serialization.XmlElementAttribute("checksum-style")]
    public string ChecksumStyle
    {
      get
      {
        return this.ChecksumStyleField;
      }
      set
      {
        this.ChecksumStyleField = value;
      }
    }
    
    /// <summary>
    /// The two attributes nest the items: the array comes from a cluster-disk-names element whose
    /// children are disk-info elements. If the wrapper is missing the property stays null, while an
    /// empty wrapper gives an empty array.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("disk-info")]
    [System.Xml.Serialization.XmlArray("cluster-disk-names")]
    public DiskInfo[] ClusterDiskNames
    {
      get
      {
        return this.ClusterDiskNamesField;
      }
      set
      {
        this.ClusterDiskNamesField = value;
      }
    }
    
    /// <summary>
    /// Same wrapper shape as ClusterDiskNames, but under disks. Both arrays use disk-info as the
    /// item name, so only the wrapper element tells them apart.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("disk-info")]
    [System.Xml.Serialization.XmlArray("disks")]
    public DiskInfo[] Disks
    {
      get
      {
        return this.DisksField;
      }
      set
      {
        this.DisksField = value;
      }
    }
    
    /// <summary>
    /// This nullable has no Specified companion, unlike IsScrubSuspended, so the only sign that
    /// is-cache-tier was present after reading is a non-null value. IsRecomputingParity and
    /// IsReconstructing below work the same way.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("is-cache-tier")]
    public bool? IsCacheTier
    {
      get
      {
        return this.IsCacheTierField;
      }
      set
      {
        this.IsCacheTierField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("is-recomputing-parity")]
    public bool? IsRecomputingParity
    {
      get
      {
        return this.IsRecomputingParityField;
      }
      set
      {
        this.IsRecomputingParityField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("is-reconstructing")]
    public bool? IsReconstructing
    {
      get
      {
        return this.IsReconstructingField;
      }
      set
      {
        this.IsReconstructingField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("is-scrub-suspended")]
    public bool? IsScrubSuspended
    {
      get
      {
        return this.IsScrubSuspendedField;
      }
      set
      {
        this.IsScrubSuspendedField = value;
        // The flag is raised on every assignment, null included. After any set it stays true until
        // code clears IsScrubSuspendedSpecified directly.
        this.IsScrubSuspendedSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("last-scrub-timestamp")]
    public int? LastScrubTimestamp
    {
      get
      {
        return this.LastScrubTimestampField;
      }
      set
      {
        this.LastScrubTimestampField = value;
        // Same rule as IsScrubSuspended: a set from code, even to null, leaves
        // LastScrubTimestampSpecified true.
        this.LastScrubTimestampSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("name")]
    public string Name
    {
      get
      {
        return this.NameField;
      }
      set
      {
        this.NameField = value;
      }
    }
    
    /// <summary>
    /// The two reconstruction and parity percentages are long?, while ScrubPercentageComplete is
    /// int?. A value such as 3000000000 therefore reads here but would overflow int parsing there.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("recomputing-parity-percentage")]
    public long? RecomputingParityPercentage
    {
      get
      {
        return this.RecomputingParityPercentageField;
      }
      set
      {
        this.RecomputingParityPercentageField = value;
        this.RecomputingParityPercentageSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("reconstruction-percentage")]
    public long? ReconstructionPercentage
    {
      get
      {
        return this.ReconstructionPercentageField;
      }
      set
      {
        this.ReconstructionPercentageField = value;
        this.ReconstructionPercentageSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("scrub-percentage-complete")]
    public int? ScrubPercentageComplete
    {
      get
      {
        return this.ScrubPercentageCompleteField;
      }
      set
      {
        this.ScrubPercentageCompleteField = value;
        // The flag is raised on every set, matching the other Specified-backed properties in this
        // class.
        this.ScrubPercentageCompleteSpecified = true;
      }
    }
  }
}
