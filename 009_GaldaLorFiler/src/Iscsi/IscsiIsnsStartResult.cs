/*
 * Empty response type for iscsi-isns-start, read from results.
 */
namespace GaldaLor.Filer.Iscsi {
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public class IscsiIsnsStartResult : ApiResult {
    
  }
}
