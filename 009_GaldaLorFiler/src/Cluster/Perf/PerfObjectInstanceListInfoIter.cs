using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Perf
{
/// <summary>
/// Fetches the performance instances and its uuids. Please use this
/// instead of perf-object-instance-list-info API.
/// </summary>
[XmlRoot("perf-object-instance-list-info-iter")]
public class PerfObjectInstanceListInfoIter : NaApi<PerfObjectInstanceListInfoIterResult> {

/// <summary>
/// The desired attributes to display. If this element is not available the default 
/// behavior is to display all the non-null attributes. <p>Default: NONE
/// </p>        /// </summary>
[XmlElement("desired-attributes")]
public InstanceInfo DesiredAttributes {
    // Null returns every non-null attribute.
    get {
        return this.DesiredAttributesField;
    }
    set {
        this.DesiredAttributesField = value;
    }
  }
      InstanceInfo DesiredAttributesField;

/// <summary>
/// Filter counters and display link counters. </summary>
[XmlElement("filter-data")]
public string FilterData {
    get {
        return this.FilterDataField;
    }
    set {
        this.FilterDataField = value;
    }
  }
      string FilterDataField;

/// <summary>
/// The maximum number of records to return in this call.  Default: 20 </summary>
[XmlElement("max-records")]
public long? MaxRecords {
    // This is the per-call limit, 20 when unset.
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
/// Name of the object whose performance data  is sought after.  </summary>
[XmlElement("objectname")]
public string Objectname {
    // This names the object whose instances are listed. The uuids returned here are what
    // perf-object-get-instances expects in InstanceUuids.
    get {
        return this.ObjectnameField;
    }
    set {
        this.ObjectnameField = value;
    }
  }
      string ObjectnameField;

/// <summary>
/// The query element is used to limit the records to a particular instance.     In cases that the element is not provided, attributes of all the instances   are returned.</summary>
[XmlElement("query")]
public InstanceInfo Query {
    // Without a query, attributes of all instances are returned.
    get {
        return this.QueryField;
    }
    set {
        this.QueryField = value;
    }
  }
      InstanceInfo QueryField;

/// <summary>
/// The tag is used to synchronize fetching of records from the 
/// storage system. Tag should be empty on the first call to "perf-object-instance-list-info-iter"         and subsequent calls should be set to the value returned with the 
/// next-tag element of the previous call. </summary>
[XmlElement("tag")]
public string Tag {
    // Send an empty tag first, then the previous next-tag each time, until next-tag comes back
    // empty.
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
/// Result structure for perf-object-instance-list-info-iter API
///</summary>
/// <status>AVAILABLE</status>
/// <consumers>server, zapi </consumers>
/// <version>5.0</version>
[XmlRoot("results")]
public class PerfObjectInstanceListInfoIterResult : ApiResult {

/// <summary>
/// Attributes of  instance-list 
/// </summary>
[XmlArray("attributes-list")]
[XmlArrayItem("instance-info")]
public InstanceInfo[] AttributesList {
    get {
        return this.AttributesListField;
    }
    set {
        this.AttributesListField = value;
    }
  }
      InstanceInfo[] AttributesListField;

/// <summary>
/// This tag is used to synchronize the fetching of records from the storage system.
/// When all the records in storage are fetched, the tag becomes empty. Callers                   of this API must continue to invoke this API with the tag field set
/// only if previous call returned non-empty tag. Callers need to interate              with the API until the returned tag is empty.
///      /// </summary>
[XmlElement("next-tag")]
public string NextTag {
    // An empty value ends the loop; otherwise send it back as the tag.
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
