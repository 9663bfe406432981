/*
 * Request for snapmirror-resync. It gives source and destination locations and snapshots as
 * strings, plus an optional max transfer rate; the result declares no fields.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapmirror
{
  [XmlRoot("snapmirror-resync")]
  public partial class SnapmirrorResync : NaApi<GaldaLor.Filer.Snapmirror.SnapmirrorResyncResult> 
  {
    private long? MaxTransferRateField;
    /// <summary>
    /// MaxTransferRate is serialized only when this flag is true. Any assignment to the property,
    /// null included, sets the flag, so the rate is left out unless assigned.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
    [XmlElement("destination-location")]
    public string DestinationLocation { get; set; }
    [XmlElement("destination-snapshot")]
    public string DestinationSnapshot { get; set; }
    [XmlElement("max-transfer-rate")]
    public long?  MaxTransferRate
    {
      get { return MaxTransferRateField; }
      set
      {
        MaxTransferRateField = value;
        MaxTransferRateSpecified = true;
      }
    }
    [XmlElement("source-location")]
    public string SourceLocation { get; set; }
    [XmlElement("source-snapshot")]
    public string SourceSnapshot { get; set; }
  }  
  [XmlRoot("results")]
  public class SnapmirrorResyncResult : ApiResult 
  {
  }  
}
