using System.Collections.Generic;
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Perf
{
/// <summary>
/// This API can be used to retrieve performance data for
/// the specified instances of requested performance
/// object. Blindly requesting for data of all
/// counters of all instances may result in high
/// resource usage.
/// </summary>
[XmlRoot("perf-object-get-instances")]
public class PerfObjectGetInstances : NaApi<PerfObjectGetInstancesResult> {

/// <summary>
/// Name of the counters of interest. When not
/// specified, data of all the counters applicable to
/// a performance object are returned.</summary>
[XmlArray("counters")]
[XmlArrayItem("counter")]
public string[] Counters {
    // Null omits the counters element and returns every counter, which can be costly across many
    // instances. An empty array still writes an empty counters element, which is a different
    // request from null.
    get {
        return this.CountersField;
    }
    set {
        this.CountersField = value;
    }
  }
      string[] CountersField;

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
/// Instance uuids of the instance of
/// Id returned by perf-object-instance-list-info or perf-object-instance-list-info-iter API</summary>
[XmlArray("instance-uuids")]
[XmlArrayItem("instance-uuid")]
public string[] InstanceUuids {
    // These uuids come from the instance-list calls. Instance names go in Instances instead.
    get {
        return this.InstanceUuidsField;
    }
    set {
        this.InstanceUuidsField = value;
    }
  }
      string[] InstanceUuidsField;

/// <summary>
/// List of the names of the sought instances of a performance object.
/// Instances could be as specific as a traffic class per network
/// interface. Specifically for the WAFL performance object instances
/// are hard-coded in the WAFL layer, as static, and for the whole
/// of the WAFL layer.
/// <br>
/// 
/// </summary>
[XmlArray("instances")]
[XmlArrayItem("instance")]
public string[] Instances {
    // These are names, not uuids. Leaving both lists null asks for every instance, which the class
    // summary warns can be resource-heavy.
    get {
        return this.InstancesField;
    }
    set {
        this.InstancesField = value;
    }
  }
      string[] InstancesField;

/// <summary>
/// Name of the object whose performance data  is sought after.  </summary>
[XmlElement("objectname")]
public string Objectname {
    get {
        return this.ObjectnameField;
    }
    set {
        this.ObjectnameField = value;
    }
  }
      string ObjectnameField;

/// <summary>
/// This element will be deprecated soon.
///  
/// <br>
/// 
/// </summary>
[XmlElement("privilege-level")]
public string PrivilegeLevel {
    // This is sent only when non-null and is marked for deprecation.
    get {
        return this.PrivilegeLevelField;
    }
    set {
        this.PrivilegeLevelField = value;
    }
  }
      string PrivilegeLevelField;

}

///<summary>
/// Result structure for perf-object-get-instances API
///</summary>
/// <status>COMMITTED</status>
/// <consumers>server, zapi </consumers>
/// <version>5.0</version>
[XmlRoot("results")]
public class PerfObjectGetInstancesResult : ApiResult {

/// <summary>
/// A list of instance data of instance requested. </summary>
[XmlArray("instances")]
[XmlArrayItem("instance-data")]
public InstanceData[] Instances {
    // There is one entry per instance returned, in the order the cluster sends them.
    get {
        return this.InstancesField;
    }
    set {
        this.InstancesField = value;
    }
  }
      InstanceData[] InstancesField;

/// <summary>
/// This element will be deprecated soon.
///  
/// <br>
///  </summary>
[XmlElement("timestamp")]
public string Timestamp {
    get {
        return this.TimestampField;
    }
    set {
        this.TimestampField = value;
    }
  }
      string TimestampField;

}
}
