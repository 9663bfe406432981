using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr {
  [XmlRoot("aggr-snaplock-attributes")]
  public partial class AggrSnaplockAttributes : NaSerializable {
    private Nullable<bool> IsSnaplockField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSnaplockSpecified;
    private string SnaplockTypeField;
    /// <summary>
    /// Indicates whether an aggregate is SnapLock Enterprise or
    /// SnapLock Compliance. This field is TRUE if the aggregate is
    /// either SnapLock Enterprise or SnapLock Compliance
    /// </summary>
    [XmlElement("is-snaplock")]
    public Nullable<bool> IsSnaplock {
      // True covers both Enterprise and Compliance, so read SnaplockType to tell them apart.
      get {
        return this.IsSnaplockField;
      }
      set {
        this.IsSnaplockField = value;
        this.IsSnaplockSpecified = true;
      }
    }
    /// <summary>
    /// Indicates if the aggregate is SnapLock Enterprise or SnapLock
    /// Compliance. This element is present only if the aggregate
    /// is SnapLock. This element is not present for vol0.
    /// Possible values:
    /// * "compliance" - indicates that the aggregate is SnapLock
    /// Compliance.
    /// * "enterprise" - indicates that the aggregate is SnapLock
    /// Enterprise
    /// * "non_snaplock" - indicates that the aggregate is non-SnapLock.
    /// </summary>
    [XmlElement("snaplock-type")]
    public string SnaplockType {
      // May be null: the element is present only for SnapLock aggregates and never for vol0, even
      // though "non_snaplock" is also a listed value.
      get {
        return this.SnaplockTypeField;
      }
      set {
        this.SnaplockTypeField = value;
      }
    }
  }
}
