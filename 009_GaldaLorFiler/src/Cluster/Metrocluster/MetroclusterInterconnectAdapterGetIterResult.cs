using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Metrocluster {
  ///<summary>
  /// <p>
  /// Output of the "metrocluster-interconnect-adapter-get-iter" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Metrocluster.MetroclusterInterconnectAdapterGetIter" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public partial class MetroclusterInterconnectAdapterGetIterResult: ApiResult {
    private MetroclusterInterconnectAdapter[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    ///  <p>
    /// Attributes of MetroCluster interconnect adapters that matched the query.
    ///  </p>
    /// </summary>
    [XmlArray("attributes-list")]
    [XmlArrayItem("metrocluster-interconnect-adapter")]
    public MetroclusterInterconnectAdapter[] AttributesList {
      get {
        // Null when the reply holds no attributes-list element, so guard before iterating.
        return AttributesListField;
      }
      set {
        AttributesListField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The tag element indicates where in the list of MetroCluster interconnect adapter information
    /// this iteration left off.  Every iteration begins from the beginning of the MetroCluster interconnect adapter table
    /// and continues until the number of records returned reaches the requested
    /// maximum.
    ///  </p>
    /// 
    ///  <p>
    /// The tag is an internal data structure that should not be interpreted by the caller.
    /// It is only valid during one iteration ("valid" meaning that the tag
    /// and the snapshot copy of the MetroCluster interconnect adapter table from which the tag is generated both
    /// still exist).
    /// Invalidated tags result in errors.  A tag is invalidated on any
    /// client create, modify, or delete operation on the MetroCluster interconnect adapter table.
    ///  </p>
    /// 
    ///  <p>
    /// Clients are expected to invoke get-iter continuously until no records remain in the table.
    /// When no records remain in the MetroCluster interconnect adapter table the tag element will not appear in the output.
    ///  </p>
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
      get {
        // Null once no records remain, because the element is then absent. Otherwise pass it back
        // unchanged as the tag to continue. It is opaque and must not be parsed.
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
        // Counts the records in this reply only, for example 20, 20, then 5 for 45 adapters.
        return NumRecordsField;
      }
      set {
        NumRecordsField = value;
      }
    }
  }
}
