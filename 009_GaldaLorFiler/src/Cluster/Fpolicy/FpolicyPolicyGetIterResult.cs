using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Fpolicy {
  ///<summary>
  /// <p>
  /// Output of the "fpolicy-policy-get-iter" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Fpolicy.FpolicyPolicyGetIter" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public partial class FpolicyPolicyGetIterResult: ApiResult {
    private FpolicyPolicyInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    ///  <p>
    /// Attributes of FPolicy policies matching the specified query.
    ///  </p>
    /// </summary>
    [XmlArrayItem("fpolicy-policy-info")]
    [XmlArray("attributes-list")]
    public FpolicyPolicyInfo[] AttributesList {
      get {
        // Null if the reply carries no attributes-list element.
        return AttributesListField;
      }
      set {
        AttributesListField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The tag element indicates where in the list of matching FPolicy policies information this iteration left off.
    /// Every iteration begins from the beginning of the table of matching FPolicy policies information
    /// and continues until the number of records returned reaches the requested
    /// maximum.
    ///  </p>
    /// 
    ///  <p>
    /// The tag is an internal data structure that should not be interpreted by the caller.
    /// It is only valid during one iteration ("valid" meaning that the tag
    /// and the snapshot copy of the FPolicy policy table from which the tag is generated both
    /// still exist).
    /// Invalidated tags result in errors.  A tag is invalidated on any
    /// client create, modify, or delete operation on the FPolicy policy table.
    ///  </p>
    /// 
    ///  <p>
    /// Clients are expected to invoke get-iter continuously until no records 
    /// remain in the table.
    /// When the last record has been retrieved, the tag element will not appear in the output.
    ///  </p>
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
      get {
        // Missing after the last record, so a null value ends the loop. The tag is opaque and
        // valid only during one iteration.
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
        // Counts the records in this reply only, not a cumulative total.
        return NumRecordsField;
      }
      set {
        NumRecordsField = value;
      }
    }
  }
}
