using System;
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Fpolicy {
  ///<summary>
  /// <p>
  /// Returns a list of FPolicy policy attributes that match
  /// the query.
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Fpolicy.FpolicyPolicyGetIterResult" />
  ///
  ///<summary>
  [XmlRoot("fpolicy-policy-get-iter")]
  public partial class FpolicyPolicyGetIter: NaApi<FpolicyPolicyGetIterResult> {
    private FpolicyPolicyInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private FpolicyPolicyInfo QueryField;
    private string TagField;
    /// <summary>
    ///  <p>
    /// Attributes specified by the client to indicate which attributes
    /// should be returned as part of the information corresponding
    /// to matched FPolicies policies.  This
    /// element is a list of fpolicy-policy-info.
    /// An attribute not listed in the defined structure for fpolicy-policy-info
    /// cannot be used as a desired attribute.
    ///  </p>
    /// </summary>
    [XmlElement("desired-attributes")]
    public FpolicyPolicyInfo DesiredAttributes {
      get {
        // Only attributes defined in fpolicy-policy-info can be used as desired attributes.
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
        // Any assignment, null included, marks max-records as specified.
        MaxRecordsSpecified = true;
      }
    }
    /// <summary>
    ///  <p>
    /// Qery parameters specified by the caller to indicate which FPolicy
    /// policy should be returned as part of the information corresponding
    /// to matched FPolicy policies ("fpolicy-policy-info" down below).
    /// If blank, all the matched records are returned.
    /// </p>
    /// </summary>
    [XmlElement("query")]
    public FpolicyPolicyInfo Query {
      get {
        // When left blank, all matching policies are returned. When null, the element is left out
        // of the request.
        return QueryField;
      }
      set {
        QueryField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The tag element indicates where in the table of matching FPolicy policy information this get operation should begin.
    /// It is used for iteration.
    ///  </p>
    /// 
    ///  <p>
    /// When invoked with an empty tag, get-iter makes any necessary internal
    /// snapshot copies and returns records starting with the "first" record in the whole table of
    /// matching FPolicy policies.
    /// If there are more records available, a non-empty tag
    /// is returned with the results.  
    /// The caller can invoke get-iter with that non-empty tag and
    /// return the next set of records.  
    /// When all FPolicy policy information have been retrieved the call will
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
    /// tag; any client create, modify, or delete operation on the FPolicy policy table invalidates it.
    ///  </p>
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
      get {
        // For example, 25 policies at max-records 10 take three calls, returning 10, 10 and 5.
        // Snapshot copies are cluster-wide and the API is stateless, so fewer, larger calls give a
        // more consistent view. Any policy create, modify or delete invalidates the tag.
        return TagField;
      }
      set {
        TagField = value;
      }
    }
  }
}
