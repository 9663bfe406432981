using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Volume {
  [XmlRoot("volume-add")]
  public partial class VolumeAdd : NaApi<VolumeAddResult> {
    private Nullable<int> DiskCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskCountSpecified;
    private Nullable<int> DiskSizeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskSizeSpecified;
    private string DiskSizeWithUnitField;
    private GaldaLor.Filer.Aggr.DiskInfo[] DisksField;
    private Nullable<bool> ForceField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
    private GaldaLor.Filer.Aggr.DiskInfo[] MirrorDisksField;
    private string RaidGroupField;
    private string VolumeField;
    /// <summary>
    /// Number of disks to add.
    /// </summary>
    [XmlElement("disk-count")]
    public Nullable<int> DiskCount {
      // Each disk-selection member is sent only when assigned, so a request carries just the ones
      // that were set.
      get {
        return this.DiskCountField;
      }
      set {
        this.DiskCountField = value;
        this.DiskCountSpecified = true;
      }
    }
    /// <summary>
    /// Please use disk-size-with-unit.
    /// This is the disk size in kilo-bytes (default).
    /// </summary>
    [XmlElement("disk-size")]
    public Nullable<int> DiskSize {
      // The size is in kilobytes. Because it is an int, the largest value is 2,147,483,647 KB,
      // just under 2 TiB, so larger sizes need DiskSizeWithUnit. Set only one of the two.
      get {
        return this.DiskSizeField;
      }
      set {
        this.DiskSizeField = value;
        this.DiskSizeSpecified = true;
      }
    }
    /// <summary>
    /// This is the desired size of the disk(s) with a unit.
    /// Allowed sizes:
    /// 1) KBs with a unit 'k' or 'K': 2825k / 2825K
    /// 2) MBs with a unit 'm' or 'M' or nothing: 2780 / 2780m / 2780M
    /// 3) GBs with a unit 'g' or 'G': 15g / 15G
    /// 4) TBs with a unit 't' or 'T': 2t / 2T
    /// 5) Percent unused space: 50% / 99% / etc.
    /// Valid units: {K,M,G,T}
    /// Default unit is 'M'. If no unit is supplied then it is assumed to
    /// be in 'M' or MB.
    /// Please specify only one of 'disk-size' or 'disk-size-with-unit'.
    /// </summary>
    [XmlElement("disk-size-with-unit")]
    public string DiskSizeWithUnit {
      // With no unit the number is read as megabytes, unlike DiskSize: "2825" here means 2825 MB,
      // while DiskSize 2825 means 2825 KB.
      get {
        return this.DiskSizeWithUnitField;
      }
      set {
        this.DiskSizeWithUnitField = value;
      }
    }
    /// <summary>
    /// Each list entry has the UID and capacity of a disk that should
    /// be added.
    /// </summary>
    [XmlArrayItem("disk-info", IsNullable=false)]
    [XmlArray("disks")]
    public GaldaLor.Filer.Aggr.DiskInfo[] Disks {
      // Each entry is written as a disk-info item under disks. A null array leaves out the disks
      // wrapper.
      get {
        return this.DisksField;
      }
      set {
        this.DisksField = value;
      }
    }
    /// <summary>
    /// If true, specifies that the operation should be 
    /// completed regardless of any conditions that would
    /// prevent the operation from succeeding. This is normally
    /// a very bad idea.
    /// </summary>
    [XmlElement("force")]
    public Nullable<bool> Force {
      // True pushes the add past conditions that would otherwise stop it. Assigning false still
      // sends the element.
      get {
        return this.ForceField;
      }
      set {
        this.ForceField = value;
        this.ForceSpecified = true;
      }
    }
    /// <summary>
    /// Each list entry has the UID and capacity of a disk that should be
    /// used to create a mirrored disk.
    /// </summary>
    [XmlArrayItem("disk-info", IsNullable=false)]
    [XmlArray("mirror-disks")]
    public GaldaLor.Filer.Aggr.DiskInfo[] MirrorDisks {
      get {
        return this.MirrorDisksField;
      }
      set {
        this.MirrorDisksField = value;
      }
    }
    /// <summary>
    /// The target raid group for which the additional disks need to
    /// be added.
    /// </summary>
    [XmlElement("raid-group")]
    public string RaidGroup {
      get {
        return this.RaidGroupField;
      }
      set {
        this.RaidGroupField = value;
      }
    }
    /// <summary>
    /// Name of the volume on which to add the disks.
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
  }
  /// <summary>
  /// On error in adding some disks, the response will contain the
  /// list of disks that will need to be replaced.
  /// </summary>
  [XmlRoot("results")]
  public partial class VolumeAddResult : ApiResult {
    private GaldaLor.Filer.Aggr.DiskInfo[] BadDisksField;
    /// <summary>
    /// Bad disk(s) that could not be added to the aggregate. The disks
    /// that could not be added are returned in the results packet
    /// and the disks are left as spares.
    /// </summary>
    [XmlArrayItem("disk-info", IsNullable=false)]
    [XmlArray("bad-disks")]
    public GaldaLor.Filer.Aggr.DiskInfo[] BadDisks {
      get {
        // Disks listed here were not added and remain spares. Null means the response had no
        // bad-disks element.
        return this.BadDisksField;
      }
      set {
        this.BadDisksField = value;
      }
    }
  }
}
