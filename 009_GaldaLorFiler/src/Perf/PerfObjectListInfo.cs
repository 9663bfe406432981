/*
 * perf-object-list-info sends no request fields, and the result maps each object-info element
 * under objects to an ObjectInfo.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Perf
{
  [XmlRoot("perf-object-list-info")]
  public class PerfObjectListInfo : NaApi<GaldaLor.Filer.Perf.PerfObjectListInfoResult> 
  {
  }  
  [XmlRoot("results")]
  public class PerfObjectListInfoResult : ApiResult 
  {
    [XmlArrayItem("object-info")]
    [XmlArray("objects")]
    public ObjectInfo[] Objects { get; set; }
  }  
}
