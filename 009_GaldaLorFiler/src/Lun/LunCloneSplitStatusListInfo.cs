/*
 * Sends a path to lun-clone-split-status-list-info and reads back a clone-status list of
 * clone-status-info entries.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
  [XmlRoot("lun-clone-split-status-list-info")]
  public class LunCloneSplitStatusListInfo : NaApi<GaldaLor.Filer.Lun.LunCloneSplitStatusListInfoResult> 
  {
    [XmlElement("path")]
    public string Path { get; set; }
  }  
  [XmlRoot("results")]
  public class LunCloneSplitStatusListInfoResult : ApiResult 
  {
    /// <summary>
    /// Each clone-status-info element inside the clone-status wrapper becomes one CloneStatusInfo
    /// entry.
    /// </summary>
    [XmlArrayItem("clone-status-info")]
    [XmlArray("clone-status")]
    public CloneStatusInfo[] CloneStatus { get; set; }
  }  
}
