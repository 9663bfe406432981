/*
 * Holds one set of Fibre Channel port error and traffic counters as an XML-serializable record,
 * mapped by the element names in its attributes. Each counter is a nullable long paired with a
 * public Specified flag. The property setter stores the value and raises that flag.
 * XmlSerializer's Specified convention then reads the flag to decide whether the element is
 * written, so a counter assigned through its property is emitted and one never assigned is left
 * out.
 */
namespace GaldaLor.Filer.Cluster.StorageBridge
{
  using GaldaLor;
  using System;
  using global::System.Xml.Serialization;
  
  
  /// <summary>
  /// Statistics of all 'fc' ports on a controller
  /// </summary>
  [XmlRoot("storage-bridge-fc-port-statistics-info")]
  public partial class StorageBridgeFcPortStatisticsInfo : NaSerializable {
    /// <summary>
    /// Index is not a required key: it is a long? with its own flag, so a record may arrive without
    /// one and Index then stays null.
    /// </summary>
    private long? IndexField;
    /// <summary>
    /// Each Specified field is marked XmlIgnore, so it is never written as an element itself. It is
    /// public because XmlSerializer finds and sets it by the name suffix, so renaming it or its
    /// property breaks the pairing.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IndexSpecified;
    private long? InvalidCrcCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InvalidCrcCountSpecified;
    private long? LinkFailuresCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LinkFailuresCountSpecified;
    private long? LipCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LipCountSpecified;
    private long? NosCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NosCountSpecified;
    private long? RxWordsCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RxWordsCountSpecified;
    private long? SignalLossCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SignalLossCountSpecified;
    private long? SyncLossesCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SyncLossesCountSpecified;
    private long? TxWordsCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TxWordsCountSpecified;
    /// <summary>
    /// Index
    /// </summary>
    [XmlElement("index")]
    public long? Index {
      get {
        return this.IndexField;
      }
      set {
        this.IndexField = value;
        // The flag is raised even when null is assigned, so writing null through the property does
        // not clear the element. To drop it again, set IndexSpecified to false directly.
        this.IndexSpecified = true;
      }
    }
    
    /// <summary>
    /// Invalid Cyclic Redundancy Check (CRC) count
    /// </summary>
    [XmlElement("invalid-crc-count")]
    public long? InvalidCrcCount {
      get {
        return this.InvalidCrcCountField;
      }
      set {
        this.InvalidCrcCountField = value;
        // Same pattern as Index. Assigning the backing field instead of the property would leave
        // the flag false and keep the element out of the output.
        this.InvalidCrcCountSpecified = true;
      }
    }
    
    /// <summary>
    /// Link failures that occurred
    /// </summary>
    [XmlElement("link-failures-count")]
    public long? LinkFailuresCount {
      get {
        return this.LinkFailuresCountField;
      }
      set {
        this.LinkFailuresCountField = value;
        this.LinkFailuresCountSpecified = true;
      }
    }
    
    /// <summary>
    /// Loop initialization protocol primitive (LIP) reset count
    /// </summary>
    [XmlElement("lip-count")]
    public long? LipCount {
      get {
        return this.LipCountField;
      }
      set {
        this.LipCountField = value;
        this.LipCountSpecified = true;
      }
    }
    
    /// <summary>
    /// Not-operational sequences received by the switch port in a disconnected state
    /// </summary>
    [XmlElement("nos-count")]
    public long? NosCount {
      get {
        return this.NosCountField;
      }
      set {
        this.NosCountField = value;
        this.NosCountSpecified = true;
      }
    }
    
    /// <summary>
    /// FC-3 level received transmission words
    /// </summary>
    [XmlElement("rx-words-count")]
    public long? RxWordsCount {
      get {
        return this.RxWordsCountField;
      }
      set {
        this.RxWordsCountField = value;
        // Word totals are long?, so they are bounded by the signed 64-bit range. A value above
        // long.MaxValue in the XML fails deserialization instead of wrapping.
        this.RxWordsCountSpecified = true;
      }
    }
    
    /// <summary>
    /// Signal losses that occurred
    /// </summary>
    [XmlElement("signal-loss-count")]
    public long? SignalLossCount {
      get {
        return this.SignalLossCountField;
      }
      set {
        this.SignalLossCountField = value;
        this.SignalLossCountSpecified = true;
      }
    }
    
    /// <summary>
    /// Synchronization losses that occurred
    /// </summary>
    [XmlElement("sync-losses-count")]
    public long? SyncLossesCount {
      get {
        return this.SyncLossesCountField;
      }
      set {
        this.SyncLossesCountField = value;
        this.SyncLossesCountSpecified = true;
      }
    }
    
    /// <summary>
    /// FC-3 level transmitted transmission words
    /// </summary>
    [XmlElement("tx-words-count")]
    public long? TxWordsCount {
      get {
        return this.TxWordsCountField;
      }
      set {
        this.TxWordsCountField = value;
        // If the tx-words-count element is absent, deserialization leaves TxWordsCount null and
        // its flag false, so the property alone tells a missing reading from a reading of 0.
        this.TxWordsCountSpecified = true;
      }
    }
  }
}
