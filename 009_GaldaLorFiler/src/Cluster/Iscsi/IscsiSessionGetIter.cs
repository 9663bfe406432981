using System;
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Iscsi {
  ///<summary>
  /// <p>
  /// Retrieves information about all iSCSI sessions.
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Iscsi.IscsiSessionGetIterResult" />
  ///
  ///<summary>
  [XmlRoot("iscsi-session-get-iter")]
  public partial class IscsiSessionGetIter: NaApi<IscsiSessionGetIterResult> {
    private IscsiSessionListEntryInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private IscsiSessionListEntryInfo QueryField;
    private string TagField;
    /// <summary>
    ///  <p>
    /// Attributes specified by the client to indicate which attributes
    /// should be returned as part of the information corresponding
    /// to items.  This element is iscsi-session-list-entry-info.
    ///  </p>
    /// </summary>
    [XmlElement("desired-attributes")]
    public IscsiSessionListEntryInfo DesiredAttributes {
      get {
        // Template of iscsi-session-list-entry-info fields to return in each record.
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
        // The server accepts 0 to 2^31-1, and the default is 20 when this is not sent.
        return MaxRecordsField;
      }
      set {
        MaxRecordsField = value;
        // The Specified flag is set on any assignment, including null.
        MaxRecordsSpecified = true;
      }
    }
    /// <summary>
    ///  <p>
    /// Restricts the sessions to return on a nodewide basis.
    ///  </p>
    /// </summary>
    [XmlElement("query")]
    public IscsiSessionListEntryInfo Query {
      get {
        // Restricts which sessions come back on a node-wide basis.
        return QueryField;
      }
      set {
        QueryField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The tag element indicates where in the table of iscsi-session-list-entry-info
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
    /// from outside the API.  Synchronizing the snapshot copies with client
    /// iterations is not possible since it the API is stateless.  Thus any client
    /// that wants a
    /// more consistent view should capture the returned records in their entirety and avoid
    /// re-invoking with a tag as much as possible.  Re-invoking is error-prone due
    /// to the cluster-wide nature of snapshot copies and the resulting
    /// undefined and confusing result.
    ///  </p>
    /// 
    ///  <p>
    /// Users of this API should not persist this
    /// tag; any client create, modify, or delete operation on the
    /// iscsi-session-list-entry table invalidates it.
    ///  </p>
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
      get {
        // The API is stateless and its snapshot copies are cluster-wide, so repeated tagged calls
        // can give an inconsistent view. Capturing all records in as few calls as possible, for
        // example with a large max-records, keeps the result more consistent.
        return TagField;
      }
      set {
        TagField = value;
      }
    }
  }
}
