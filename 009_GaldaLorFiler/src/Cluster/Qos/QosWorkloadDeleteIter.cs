using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Qos
{
/// <summary>
/// Delete multiple QoS workload objects.
/// QoS workload object needs to be detached from any objects
/// before it can be deleted.
///           <p>
///Units available only for Cluster Mode</p>
/// </summary>
[XmlRoot("qos-workload-delete-iter")]
public class QosWorkloadDeleteIter : NaApi<QosWorkloadDeleteIterResult> {

/// <summary>
/// If true, continue to attempt deletion of subsequent objects encountered         in this iteration.  If false, stop the iterative delete on the             first instance of failure to delete a QoS workload object.  The objects
/// in the record already partially processed will still be deleted.  Default: false </summary>
[XmlElement("continue-on-failure")]
public bool? ContinueOnFailure {
    // The default is false, which stops at the first failure. Objects already handled within the
    // current record stay deleted, so a stopped call can still have removed some workloads.
    get {
        return this.ContinueOnFailureField;
    }
    set {
        this.ContinueOnFailureField = value;
        this.ContinueOnFailureSpecified = true;
    }
  }
      bool ContinueOnFailureSpecified;
bool? ContinueOnFailureField;

/// <summary>
/// Maximum number of QoS workload objects that may fail deletion before the API returns.  Default: API is allowed to fail all             applicable QoS workload objects.
/// </summary>
[XmlElement("max-failure-count")]
public long? MaxFailureCount {
    // Limits how many failures are allowed before the call returns. When unset, every matching
    // workload may fail.
    get {
        return this.MaxFailureCountField;
    }
    set {
        this.MaxFailureCountField = value;
        this.MaxFailureCountSpecified = true;
    }
  }
      bool MaxFailureCountSpecified;
long? MaxFailureCountField;

/// <summary>
/// Maximum number of QoS workload objects to process by this iterative API.  Default value is 20. </summary>
[XmlElement("max-records")]
public long? MaxRecords {
    // This is the number of objects processed per call, 20 by default. Larger sets need repeated
    // calls with the returned tag.
    get {
        return this.MaxRecordsField;
    }
    set {
        this.MaxRecordsField = value;
        this.MaxRecordsSpecified = true;
    }
  }
      bool MaxRecordsSpecified;
long? MaxRecordsField;

/// <summary>
/// The query element identifies the zero or more QoS workload objects to be deleted. </summary>
[XmlElement("query")]
public QosWorkloadInfo Query {
    // The query may match zero objects. A matched workload that is still attached to other objects
    // fails deletion.
    get {
        return this.QueryField;
    }
    set {
        this.QueryField = value;
    }
  }
      QosWorkloadInfo QueryField;

/// <summary>
/// If true, then the API will return the list of QoS workload objects that failed the delete operation.  The list begins
/// with the first failure and will contain a maximum of 25 results.  If querying beyond the 25 limit,
/// use this API again with the tag element.  Default: true </summary>
[XmlElement("return-failure-list")]
public bool? ReturnFailureList {
    // The default is true. When false, the failure list and num-failed are both absent from the
    // result, so NumFailed reads as null, not 0.
    get {
        return this.ReturnFailureListField;
    }
    set {
        this.ReturnFailureListField = value;
        this.ReturnFailureListSpecified = true;
    }
  }
      bool ReturnFailureListSpecified;
bool? ReturnFailureListField;

/// <summary>
/// If true, then the API will return the list of QoS workload objects that were successfully deleted.  The list begins
/// with the first success and will contain a maximum of 25 results.  If querying beyond the 25 limit,
/// use this API again with the tag element.  Default: true </summary>
[XmlElement("return-success-list")]
public bool? ReturnSuccessList {
    // This works the same way for successes: when false, the success list and num-succeeded are
    // absent.
    get {
        return this.ReturnSuccessListField;
    }
    set {
        this.ReturnSuccessListField = value;
        this.ReturnSuccessListSpecified = true;
    }
  }
      bool ReturnSuccessListSpecified;
bool? ReturnSuccessListField;

/// <summary>
/// The tag is used to synchronize fetching of records from the storage systems. The tag should be empty on             the first call for "qos-workload-delete-iter"
/// and for subsequent calls should be set to the value returned in the next-tag element of the previous call.</summary>
[XmlElement("tag")]
public string Tag {
    get {
        return this.TagField;
    }
    set {
        this.TagField = value;
    }
  }
      string TagField;

}

///<summary>
/// Result structure for qos-workload-delete-iter API
///</summary>
/// <status>EXPERIMENTAL</status>
/// <consumers>server, zapi </consumers>
/// <version>8.1.0</version>
[XmlRoot("results")]
public class QosWorkloadDeleteIterResult : ApiResult {

/// <summary>
/// The list of QoS workload objects that failed the deletion.  Present only when "return-failure-list"         is set to true.  The list is limited to 25 results depending on the circumstances of failure.
/// To obtain additional failures, use the API again with the tag element.
///      /// </summary>
[XmlArray("failure-list")]
[XmlArrayItem("qos-workload-delete-iter-info")]
public QosWorkloadDeleteIterInfo[] FailureList {
    // This holds at most 25 entries per call. Later failures are reached through further calls
    // with the tag.
    get {
        return this.FailureListField;
    }
    set {
        this.FailureListField = value;
    }
  }
      QosWorkloadDeleteIterInfo[] FailureListField;

/// <summary>
/// The tag value to use for subsequent calls to qos-workload-delete-iter.         If this is empty then all the records have been processed.  Callers of this API
/// must continue to use the tag value set to the value returned in this element in order to             complete iterating through the entire list of qos-workload objects for deletion.
///      /// </summary>
[XmlElement("next-tag")]
public string NextTag {
    // This is empty once every matched object has been processed. Otherwise send it back as the
    // tag to continue.
    get {
        return this.NextTagField;
    }
    set {
        this.NextTagField = value;
    }
  }
      string NextTagField;

/// <summary>
/// Number of objects that failed deletion in this iteration.  This element
/// will only be present if "return-failure-list" is set to true. </summary>
[XmlElement("num-failed")]
public long? NumFailed {
    // This is null rather than 0 when failure reporting was off. The flag is set only by
    // assignment, so on a parsed result it marks an element that was present.
    get {
        return this.NumFailedField;
    }
    set {
        this.NumFailedField = value;
        this.NumFailedSpecified = true;
    }
  }
      bool NumFailedSpecified;
long? NumFailedField;

/// <summary>
/// Number of objects that were deleted successfully in this iteration.  This element
/// will only be present if "return-success-list" is set to true. </summary>
[XmlElement("num-succeeded")]
public long? NumSucceeded {
    get {
        return this.NumSucceededField;
    }
    set {
        this.NumSucceededField = value;
        this.NumSucceededSpecified = true;
    }
  }
      bool NumSucceededSpecified;
long? NumSucceededField;

/// <summary>
/// The list of QoS workload objects that were successfully deleted.  Present only when "return-success-list"         is set to true.  The list is limited to 25 results depending on the circumstances of success.
/// To obtain additional successes, use the API again with the tag element.
///      /// </summary>
[XmlArray("success-list")]
[XmlArrayItem("qos-workload-delete-iter-info")]
public QosWorkloadDeleteIterInfo[] SuccessList {
    // This has the same 25-entry cap as the failure list and is governed by return-success-list.
    get {
        return this.SuccessListField;
    }
    set {
        this.SuccessListField = value;
    }
  }
      QosWorkloadDeleteIterInfo[] SuccessListField;

}
}
