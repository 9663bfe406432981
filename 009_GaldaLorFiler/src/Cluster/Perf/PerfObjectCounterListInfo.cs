using System.Collections.Generic;
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Perf
{
/// <summary>
/// Lists all performance counters of a performance
/// object.
/// </summary>
[XmlRoot("perf-object-counter-list-info")]
public class PerfObjectCounterListInfo : NaApi<PerfObjectCounterListInfoResult> {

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
/// Name of the performance object whose counters are
/// of interest.  Name of the object can be obtained by querying
/// perf-object-list-info API.</summary>
[XmlElement("objectname")]
public string Objectname {
    // Valid names come from perf-object-list-info. This class does not check the name.
    get {
        return this.ObjectnameField;
    }
    set {
        this.ObjectnameField = value;
    }
  }
      string ObjectnameField;
}

///<summary>
/// Result structure for perf-object-counter-list-info API
///</summary>
/// <status>AVAILABLE</status>
/// <consumers>server, zapi </consumers>
/// <version>5.0</version>
[XmlRoot("results")]
public class PerfObjectCounterListInfoResult : ApiResult {

/// <summary>
/// List of counter information. Instance list is added to the output if   	it is requested. Elements  'counter-name',
/// 'instance-type', 'datatype', 'unit', 'negative',  and  'privilege'             are present for a particular counter.
///     /// </summary>
[XmlArray("counters")]
[XmlArrayItem("counter-info")]
public CounterInfo[] Counters {
    // Each entry carries counter-name, instance-type, datatype, unit, negative and privilege.
    // Instance lists appear only when requested.
    get {
        return this.CountersField;
    }
    set {
        this.CountersField = value;
    }
  }
      CounterInfo[] CountersField;

}
}
