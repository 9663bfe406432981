/*
 * Sends a path and a volume to quota-report and reads back an error element plus a quotas list in
 * which each quota element becomes a Quota.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Quota
{
  [XmlRoot("quota-report")]
  public class QuotaReport : NaApi<GaldaLor.Filer.Quota.QuotaReportResult> 
  {
    [XmlElement("path")]
    public string Path { get; set; }
    [XmlElement("volume")]
    public string Volume { get; set; }
  }  
  [XmlRoot("results")]
  public class QuotaReportResult : ApiResult 
  {
    [XmlElement("error")]
    public GaldaLor.Filer.Quota.Error Error { get; set; }
    [XmlArray("quotas")]
    [XmlArrayItem("quota")]
    public GaldaLor.Filer.Quota.Quota[] Quotas { get; set; }
  }  
}
