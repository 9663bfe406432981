/*
 * Describes one disk's RAID state as a row: text fields, four nested records for aggregate,
 * outage, shared and spare details, and three optional numeric values. The nested records are
 * bound as child elements and stay null when their elements are missing. Each numeric value is
 * nullable and paired with a public Specified flag. XmlSerializer reads that flag to decide
 * whether to write the element, and sets it when the element is read.
 */
namespace GaldaLor.Filer.Cluster.StorageDisk
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  /// <remarks>
  ///Table/row element
  ///</remarks>
  [XmlRoot("disk-raid-info")]
  public partial class DiskRaidInfo : GaldaLor.NaSerializable
  {
    private string ActiveNodeNameField;
    private string ContainerTypeField;
    private DiskAggregateInfo DiskAggregateInfoField;
    private DiskOutageInfo DiskOutageInfoField;
    private DiskSharedInfo DiskSharedInfoField;
    private DiskSpareInfo DiskSpareInfoField;
    private string DiskUidField;
    private string EffectiveDiskTypeField;
    private long? EffectiveRpmField;
    /// <summary>
    /// The EffectiveRpm setter sets this flag on any assignment, including null, and XmlIgnore
    /// keeps the flag itself out of the XML. Setting it back to false by hand stops an assigned
    /// value from being written.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EffectiveRpmSpecified;
    /// <summary>
    /// The block counts use decimal? rather than long?, so a count beyond the long range still fits
    /// when read.
    /// </summary>
    private decimal? PhysicalBlocksField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalBlocksSpecified;
    private string PositionField;
    private string SparePoolField;
    private decimal? UsedBlocksField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UsedBlocksSpecified;
    [XmlElement("active-node-name")]
          public string ActiveNodeName
    {
      get { return this.ActiveNodeNameField; }
      set { this.ActiveNodeNameField = value; }
    }
    [XmlElement("container-type")]
          public string ContainerType
    {
      get { return this.ContainerTypeField; }
      set { this.ContainerTypeField = value; }
    }
    [XmlElement("disk-aggregate-info")]
          public DiskAggregateInfo DiskAggregateInfo
    {
      get { return this.DiskAggregateInfoField; }
      set { this.DiskAggregateInfoField = value; }
    }
    [XmlElement("disk-outage-info")]
          public DiskOutageInfo DiskOutageInfo
    {
      get { return this.DiskOutageInfoField; }
      set { this.DiskOutageInfoField = value; }
    }
    [XmlElement("disk-shared-info")]
          public DiskSharedInfo DiskSharedInfo
    {
      get { return this.DiskSharedInfoField; }
      set { this.DiskSharedInfoField = value; }
    }
    [XmlElement("disk-spare-info")]
          public DiskSpareInfo DiskSpareInfo
    {
      get { return this.DiskSpareInfoField; }
      set { this.DiskSpareInfoField = value; }
    }
    [XmlElement("disk-uid")]
          public string DiskUid
    {
      get { return this.DiskUidField; }
      set { this.DiskUidField = value; }
    }
    [XmlElement("effective-disk-type")]
          public string EffectiveDiskType
    {
      get { return this.EffectiveDiskTypeField; }
      set { this.EffectiveDiskTypeField = value; }
    }
    [XmlElement("effective-rpm")]
          public long? EffectiveRpm
    {
      get { return this.EffectiveRpmField; }
      // Example: assigning EffectiveRpm = 10000 stores the value and sets EffectiveRpmSpecified to
      // true, so effective-rpm is written. A fresh object on which neither member was touched
      // writes no such element.
      set { this.EffectiveRpmField = value; this.EffectiveRpmSpecified = true; }
    }
    [XmlElement("physical-blocks")]
          public decimal? PhysicalBlocks
    {
      get { return this.PhysicalBlocksField; }
      set { this.PhysicalBlocksField = value; this.PhysicalBlocksSpecified = true; }
    }
    [XmlElement("position")]
          public string Position
    {
      get { return this.PositionField; }
      set { this.PositionField = value; }
    }
    [XmlElement("spare-pool")]
          public string SparePool
    {
      get { return this.SparePoolField; }
      set { this.SparePoolField = value; }
    }
    [XmlElement("used-blocks")]
          public decimal? UsedBlocks
    {
      get { return this.UsedBlocksField; }
      // This follows the same pattern as PhysicalBlocks: assigning null still sets
      // UsedBlocksSpecified, so the flag records that an assignment happened, not that a value
      // exists.
      set { this.UsedBlocksField = value; this.UsedBlocksSpecified = true; }
    }

  }
}
