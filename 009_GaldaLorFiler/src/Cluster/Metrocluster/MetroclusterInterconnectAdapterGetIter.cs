using System;
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Metrocluster {
  ///<summary>
  /// <p>
  /// Gets the list of attributes for MetroCluster interconnect adapters
  /// that match the query
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Metrocluster.MetroclusterInterconnectAdapterGetIterResult" />
  ///
  ///<summary>
  [XmlRoot("metrocluster-interconnect-adapter-get-iter")]
  public partial class MetroclusterInterconnectAdapterGetIter: NaApi<MetroclusterInterconnectAdapterGetIterResult> {
    private MetroclusterInterconnectAdapter DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private MetroclusterInterconnectAdapter QueryField;
    private string TagField;
    /// <summary>
    ///  <p>
    /// Attributes specified by the client to indicate which attributes
    /// should be returned as part of the information corresponding
    /// to MetroCluster interconnect adapters.  This
    /// element is a list of metrocluster-interconnect-adapter.
    ///  </p>
    /// </summary>
    [XmlElement("desired-attributes")]
    public MetroclusterInterconnectAdapter DesiredAttributes {
      get {
        // Lists which metrocluster-interconnect-adapter fields each returned record should carry.
        return DesiredAttributesField;
      }
      set {
        DesiredAttributesField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The maximum number of records to return in this call.  
    /// Default: 20
    ///  </p>
    /// 
    ///  <p>
    /// Range: [0..2^31-1]. 
    /// If you want to retrieve all records on server side, use the tag element.
    /// </p>
    /// <summary>
    [XmlElement("max-records")]
    public long? MaxRecords {
      get {
        // The server accepts 0 to 2^31-1, that is 2147483647, even though the type is long, so
        // larger values are out of range. When it is never assigned, the server default of 20
        // applies.
        return MaxRecordsField;
      }
      set {
        MaxRecordsField = value;
        // Any assignment, even null, marks max-records as specified for serialization.
        MaxRecordsSpecified = true;
      }
    }
    /// <summary>
    /// Filter built from the same adapter structure as desired-attributes. Fields set here narrow
    /// which adapters match.
    /// </summary>
    [XmlElement("query")]
    public MetroclusterInterconnectAdapter Query {
      get {
        return QueryField;
      }
      set {
        QueryField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The tag element indicates where in the table of MetroCluster interconnect adapter information
    /// this get operation should begin. It is used for iteration.
    ///  </p>
    /// 
    ///  <p>
    /// When invoked with an empty tag, get-iter makes any necessary internal
    /// snapshot copies and returns records starting with the "first" record in the
    /// whole table.  If there are more records available, a non-empty tag
    /// is returned with the results.  The caller can invoke get-iter with that non-empty tag and
    /// return the next set of records.  When all records have been retrieved the call will
    /// have an empty tag.
    ///  </p>
    /// 
    ///  <p>
    /// If a get-iter operation is to be resumed, the tag returned from the last invocation
    /// should be supplied by the caller as input to get-iter for the next
    /// invocation.
    ///  </p>
    /// 
    ///  <p>
    /// Users of this API should not persist this
    /// tag; any client create, modify, or delete operation on the table invalidates it.
    ///  </p>
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
      get {
        // For example, 45 matching adapters at max-records 20 take three calls, returning 20, 20
        // and 5 records, and the last reply has no next-tag. Any create, modify or delete on the
        // table invalidates a held tag, so do not persist it.
        return TagField;
      }
      set {
        TagField = value;
      }
    }
  }
}
