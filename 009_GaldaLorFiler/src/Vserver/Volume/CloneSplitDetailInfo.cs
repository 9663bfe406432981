/*
 * Maps a clone-split-detail-info element to nullable long counters and a name string. None of the
 * counters has a Specified flag, so after reading, a counter's presence shows only as a non-null
 * value.
 */
namespace GaldaLor.Filer.Vserver.Volume
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("clone-split-detail-info")]
  public partial class CloneSplitDetailInfo : GaldaLor.NaSerializable 
  {
    private long? BlocksScannedField;
    private long? BlocksUpdatedField;
    private long? InodePercentageCompleteField;
    private long? InodesProcessedField;
    private long? InodesTotalField;
    private string NameField;
    [System.Xml.Serialization.XmlElementAttribute("blocks-scanned")]
    public long? BlocksScanned
    {
      get
      {
        return this.BlocksScannedField;
      }
      set
      {
        this.BlocksScannedField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("blocks-updated")]
    public long? BlocksUpdated
    {
      get
      {
        return this.BlocksUpdatedField;
      }
      set
      {
        this.BlocksUpdatedField = value;
      }
    }
    
    /// <summary>
    /// The percentage is read as given, not computed from InodesProcessed and InodesTotal. If a
    /// caller derives it, 250 of 1000 inodes gives 25, but check first that InodesTotal is neither
    /// null nor zero.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("inode-percentage-complete")]
    public long? InodePercentageComplete
    {
      get
      {
        return this.InodePercentageCompleteField;
      }
      set
      {
        this.InodePercentageCompleteField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("inodes-processed")]
    public long? InodesProcessed
    {
      get
      {
        return this.InodesProcessedField;
      }
      set
      {
        this.InodesProcessedField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("inodes-total")]
    public long? InodesTotal
    {
      get
      {
        return this.InodesTotalField;
      }
      set
      {
        this.InodesTotalField = value;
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
  }
}
