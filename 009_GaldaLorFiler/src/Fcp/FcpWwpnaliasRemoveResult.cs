/*
 * Empty response type for fcp-wwpnalias-remove, read from results.
 */
namespace GaldaLor.Filer.Fcp {
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public class FcpWwpnaliasRemoveResult : ApiResult {
    
  }
}
