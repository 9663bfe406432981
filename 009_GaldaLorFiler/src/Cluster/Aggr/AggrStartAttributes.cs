using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr {
  [XmlRoot("aggr-start-attributes")]
  public partial class AggrStartAttributes : NaSerializable {
    private Nullable<decimal> MinSpaceForUpgradeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinSpaceForUpgradeSpecified;
    private Nullable<long> StartLastErrnoField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StartLastErrnoSpecified;
    /// <summary>
    /// Minimum amount of available space in the aggregate
    /// for upgrade to succeed.
    /// </summary>
    [XmlElement("min-space-for-upgrade")]
    public Nullable<decimal> MinSpaceForUpgrade {
      get {
        // Typed decimal rather than long, so the value may carry a fraction.
        return this.MinSpaceForUpgradeField;
      }
      set {
        this.MinSpaceForUpgradeField = value;
        this.MinSpaceForUpgradeSpecified = true;
      }
    }
    /// <summary>
    /// Last consistency point error encountered when this aggregate
    /// was started online. A value of 0 means there were
    /// no recent errors.
    /// </summary>
    [XmlElement("start-last-errno")]
    public Nullable<long> StartLastErrno {
      // 0 means there was no recent error. Any other value is the error number from the last
      // online start, not a count.
      get {
        return this.StartLastErrnoField;
      }
      set {
        this.StartLastErrnoField = value;
        this.StartLastErrnoSpecified = true;
      }
    }
  }
}
