/*
 * Empty response type for fcport-reset-dev, deserialized from results.
 */
namespace GaldaLor.Filer.Fcport {
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public class FcportResetDevResult : ApiResult {
    
  }
}
