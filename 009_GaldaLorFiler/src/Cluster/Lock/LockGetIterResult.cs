using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Lock {
  ///<summary>
  /// <p>
  /// Output of the "lock-get-iter" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Lock.LockGetIter" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public partial class LockGetIterResult: ApiResult {
    private LockInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    ///  <p>
    /// Attributes of locks that matched the query.
    ///  </p>
    /// </summary>
    [XmlArray("attributes-list")]
    [XmlArrayItem("lock-info")]
    public LockInfo[] AttributesList {
      get {
        // Null when the reply has no attributes-list element.
        return AttributesListField;
      }
      set {
        AttributesListField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The tag element indicates where in the list of lock information
    /// this iteration left off.  Every iteration begins from the beginning of the lock table
    /// and continues until the number of records returned reaches the requested
    /// maximum.
    ///  </p>
    /// 
    ///  <p>
    /// The tag is an internal data structure that should not be interpreted by the caller.
    /// It is only valid during one iteration ("valid" meaning that the tag
    /// and the snapshot copy of the lock table from which the tag is generated both
    /// still exist).
    /// Invalidated tags result in errors.  A tag is invalidated on any
    /// client create, modify, or delete operation on the lock table.
    ///  </p>
    /// 
    ///  <p>
    /// Clients are expected to invoke get-iter continuously until no records remain in the table.
    /// When no records remain in the lock table the tag element will not appear in the output.
    ///  </p>
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
      get {
        // Absent, and so null, when no records remain. Passing an invalidated tag back produces an
        // error rather than a fresh start.
        return NextTagField;
      }
      set {
        NextTagField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The number of records returned by the operation.
    ///  </p>
    /// </summary>
    [XmlElement("num-records")]
    public long? NumRecords {
      get {
        // Number of lock-info entries in this reply, not a running total.
        return NumRecordsField;
      }
      set {
        NumRecordsField = value;
      }
    }
  }
}
