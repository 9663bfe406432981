/*
 * net-config-get-active sends no request fields, and the result wraps a single net-config-info
 * element as NetConfigInfo.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Net
{
  [XmlRoot("net-config-get-active")]
  public class NetConfigGetActive : NaApi<GaldaLor.Filer.Net.NetConfigGetActiveResult> 
  {
  }  
  [XmlRoot("results")]
  public class NetConfigGetActiveResult : ApiResult 
  {
    [XmlElement("net-config-info")]
    public NetConfigInfo NetConfigInfo { get; set; }
  }  
}
