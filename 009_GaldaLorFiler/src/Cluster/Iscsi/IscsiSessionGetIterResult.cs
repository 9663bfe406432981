using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Iscsi {
  ///<summary>
  /// <p>
  /// Output of the "iscsi-session-get-iter" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Iscsi.IscsiSessionGetIter" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public partial class IscsiSessionGetIterResult: ApiResult {
    private IscsiSessionListEntryInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Sessions returned by this call. Null when the element is missing.
    /// </summary>
    [XmlArray("attributes-list")]
    [XmlArrayItem("iscsi-session-list-entry-info")]
    public IscsiSessionListEntryInfo[] AttributesList {
      get {
        return AttributesListField;
      }
      set {
        AttributesListField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The tag element indicates where in the list of information
    /// this iteration left off.  Every iteration begins from the beginning of the list
    /// and continues until the number of records returned reaches the requested
    /// maximum.
    ///  </p>
    /// 
    ///  <p>
    /// The tag is an internal data structure that should not be interpreted by the caller.
    /// It is only valid during one iteration ("valid" meaning that the tag
    /// and the snapshot copies from which the tag is generated both
    /// still exist).
    /// Invalidated tags result in errors.  A tag is invalidated on any
    /// client create, modify, or delete operation on the  list.
    ///  </p>
    /// 
    ///  <p>
    /// Clients are expected to invoke get-iter continuously until no records 
    /// remain.  When the last record has been retrieved, the tag element 
    /// will not appear in the output.
    ///  </p>
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
      get {
        // Absent after the last record, so a null value ends the iteration.
        return NextTagField;
      }
      set {
        NextTagField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The number of records returned in attributes-list for this
    /// invocation of the API.  This does NOT include the number of records dropped on
    /// earlier iterations.  Thus the total number of records processed for a particular
    /// iteration is the total of num-records from all invocations of the API
    /// that use, or will use, the same tag.
    ///  </p>
    /// </summary>
    [XmlElement("num-records")]
    public long? NumRecords {
      get {
        // Counts only the records in this reply. The total for an iteration is the sum over every
        // call sharing the tag, for example 20 + 20 + 7 = 47.
        return NumRecordsField;
      }
      set {
        NumRecordsField = value;
      }
    }
  }
}
