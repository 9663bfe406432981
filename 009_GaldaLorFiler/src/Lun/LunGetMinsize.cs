/*
 * Sends a type string to lun-get-minsize and reads min-size back as a nullable decimal.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
  [XmlRoot("lun-get-minsize")]
  public class LunGetMinsize : NaApi<GaldaLor.Filer.Lun.LunGetMinsizeResult> 
  {
    [XmlElement("type")]
    public string Type { get; set; }
  }  
  [XmlRoot("results")]
  public class LunGetMinsizeResult : ApiResult 
  {
    /// <summary>
    /// A decimal accepts values beyond long's range that a long property would fail to parse.
    /// </summary>
    [XmlElement("min-size")]
    public decimal?  MinSize { get; set; }
  }  
}
