/*
 * Sends host addresses to nfs-monitor-remove; each string in Hosts becomes one hostaddr element
 * inside a hosts wrapper.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Nfs
{
  [XmlRoot("nfs-monitor-remove")]
  public class NfsMonitorRemove : NaApi<GaldaLor.Filer.Nfs.NfsMonitorRemoveResult> 
  {
    [XmlArrayItem("hostaddr")]
    [XmlArray("hosts")]
    public string[] Hosts { get; set; }
  }  
  [XmlRoot("results")]
  public class NfsMonitorRemoveResult : ApiResult 
  {
  }  
}
