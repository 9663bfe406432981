using System;
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Lock {
  ///<summary>
  /// <p>
  /// Gets the list of attributes for locks that match the query
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Lock.LockGetIterResult" />
  ///
  ///<summary>
  [XmlRoot("lock-get-iter")]
  public partial class LockGetIter: NaApi<LockGetIterResult> {
    private LockInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private LockInfo QueryField;
    private string TagField;
    /// <summary>
    ///  <p>
    /// Attributes specified by the client to indicate which attributes
    /// should be returned as part of the information corresponding
    /// to locks.  This element is a list of lock-info.
    ///  </p>
    /// </summary>
    [XmlElement("desired-attributes")]
    public LockInfo DesiredAttributes {
      get {
        // Template of lock-info fields each returned record should carry.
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
        // The server accepts 0 to 2^31-1, so the long type allows more than the server takes. The
        // default is 20 when this is not sent.
        return MaxRecordsField;
      }
      set {
        MaxRecordsField = value;
        // The flag stays set once any value is assigned.
        MaxRecordsSpecified = true;
      }
    }
    /// <summary>
    /// Filter built from lock-info. Fields set here narrow which locks come back.
    /// </summary>
    [XmlElement("query")]
    public LockInfo Query {
      get {
        return QueryField;
      }
      set {
        QueryField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The tag element indicates where in the table of lock information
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
    /// The internal snapshot copies are handled internally and thus are not visible
    /// from outside the API.
    ///  </p>
    /// 
    ///  <p>
    /// Users of this API should not persist this
    /// tag; any client create, modify, or delete operation on the lock table invalidates it.
    ///  </p>
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
      get {
        // Start with an empty tag and feed each returned next-tag back. For example, 50 locks at
        // 20 per call take three calls, returning 20, 20 and 10. Creating, modifying or deleting
        // locks invalidates the tag partway through.
        return TagField;
      }
      set {
        TagField = value;
      }
    }
  }
}
