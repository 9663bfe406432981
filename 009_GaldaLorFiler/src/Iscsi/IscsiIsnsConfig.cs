/*
 * Sends one isns-ip-addr string to iscsi-isns-config; the result adds no fields beyond ApiResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Iscsi
{
  [XmlRoot("iscsi-isns-config")]
  public class IscsiIsnsConfig : NaApi<GaldaLor.Filer.Iscsi.IscsiIsnsConfigResult> 
  {
    [XmlElement("isns-ip-addr")]
    public string IsnsIpAddr { get; set; }
  }  
  [XmlRoot("results")]
  public class IscsiIsnsConfigResult : ApiResult 
  {
  }  
}
