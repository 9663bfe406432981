/*
 * Sends a tag string to quota-list-entries-iter-end; the result declares no fields of its own.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Quota
{
  [XmlRoot("quota-list-entries-iter-end")]
  public class QuotaListEntriesIterEnd : NaApi<GaldaLor.Filer.Quota.QuotaListEntriesIterEndResult> 
  {
    [XmlElement("tag")]
    public string Tag { get; set; }
  }  
  [XmlRoot("results")]
  public class QuotaListEntriesIterEndResult : ApiResult 
  {
  }  
}
