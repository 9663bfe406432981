/*
 * Result of a snapshot delta query, giving the consumed size and the elapsed time, each a nullable
 * long read from its own element.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapshot
{
  [XmlRoot("results")]
  public class SnapshotDeltaInfoResult : ApiResult 
  {
    [XmlElement("consumed-size")]
    public long?  ConsumedSize { get; set; }
    [XmlElement("elapsed-time")]
    public long?  ElapsedTime { get; set; }
  }  
}
