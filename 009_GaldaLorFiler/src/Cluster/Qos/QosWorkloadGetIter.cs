using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Qos
{
/// <summary>
/// Get all instances of a QoS workload object
/// using iterative mechanism.
/// Unless the APIs being used are of "private" access,
/// the use of the "qos-workload-get-iter"
/// API is deprecated.  
///           <p>
///Units available only for Cluster Mode</p>
/// </summary>
[XmlRoot("qos-workload-get-iter")]
public class QosWorkloadGetIter : NaApi<QosWorkloadGetIterResult> {

/// <summary>
/// The desired attributes to display. If this element is not available the default 
/// behavior is to display all the non-null attributes. </summary>
[XmlElement("desired-attributes")]
public QosWorkloadInfo DesiredAttributes {
    // Null leaves the element out, and the call then returns all non-null attributes. Pass a
    // partly filled info object to narrow the output.
    get {
        return this.DesiredAttributesField;
    }
    set {
        this.DesiredAttributesField = value;
    }
  }
      QosWorkloadInfo DesiredAttributesField;

/// <summary>
/// The maximum number of records to return in this call.  Default: 20 </summary>
[XmlElement("max-records")]
public long? MaxRecords {
    // This is an upper bound per call, 20 when unset. It does not limit the total across calls.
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
/// The query is used to display a subset of objects that match certain 
/// patterns. </summary>
[XmlElement("query")]
public QosWorkloadInfo Query {
    // Null means no filtering. Fields set on this object act as match patterns.
    get {
        return this.QueryField;
    }
    set {
        this.QueryField = value;
    }
  }
      QosWorkloadInfo QueryField;

/// <summary>
/// The tag is used to synchronize fetching of records from the 
/// storage systems. Tag should be empty on the first
/// "qos-workload-get-iter"
/// call and for subsequent calls should be set to the value returned with 
/// next-tag element of the previous call. </summary>
[XmlElement("tag")]
public string Tag {
    // For paging, send an empty tag first, then copy the previous result's next-tag here. For
    // example, 45 workloads with max-records 20 can take three calls returning 20, 20 and 5.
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
/// Result structure for qos-workload-get-iter API
///</summary>
/// <status>EXPERIMENTAL</status>
/// <consumers>server, zapi </consumers>
/// <version>8.1.0</version>
[XmlRoot("results")]
public class QosWorkloadGetIterResult : ApiResult {

/// <summary>
/// Information about individual QoS workloads
/// </summary>
[XmlArray("attributes-list")]
[XmlArrayItem("qos-workload-info")]
public QosWorkloadInfo[] AttributesList {
    get {
        return this.AttributesListField;
    }
    set {
        this.AttributesListField = value;
    }
  }
      QosWorkloadInfo[] AttributesListField;

/// <summary>
/// This tag is used to synchronize the fetching of records from the storage system.
/// When all the records in storage are fetched, the tag becomes empty. Callers                   of this API must continue to invoke this API with the tag field set
/// only if previous call returned non-empty tag. Callers need to interate              with the API until the returned tag is empty.
///      /// </summary>
[XmlElement("next-tag")]
public string NextTag {
    // An empty value ends the loop. A non-empty value must be passed back unchanged as the next
    // request's tag.
    get {
        return this.NextTagField;
    }
    set {
        this.NextTagField = value;
    }
  }
      string NextTagField;

/// <summary>
/// The number of records returned in this iteration. </summary>
[XmlElement("num-records")]
public long? NumRecords {
    // This counts this page only. It has no specified flag, so an absent element simply leaves it
    // null.
    get {
        return this.NumRecordsField;
    }
    set {
        this.NumRecordsField = value;
    }
  }
      long? NumRecordsField;

}
}
