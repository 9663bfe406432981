/*
 * Empty response type for fcp-port-name-set, read from results.
 */
namespace GaldaLor.Filer.Fcp {
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public class FcpPortNameSetResult : ApiResult {
    
  }
}
