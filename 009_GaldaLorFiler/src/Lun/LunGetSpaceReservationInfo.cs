/*
 * Sends a LUN path to lun-get-space-reservation-info and reads is-enabled back as a nullable bool,
 * which is null when the element is missing.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
  [XmlRoot("lun-get-space-reservation-info")]
  public class LunGetSpaceReservationInfo : NaApi<GaldaLor.Filer.Lun.LunGetSpaceReservationInfoResult> 
  {
    [XmlElement("path")]
    public string Path { get; set; }
  }  
  [XmlRoot("results")]
  public class LunGetSpaceReservationInfoResult : ApiResult 
  {
    [XmlElement("is-enabled")]
    public bool?  IsEnabled { get; set; }
  }  
}
