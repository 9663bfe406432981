/*
 * Empty response type for fpolicy-disable, read from results.
 */
namespace GaldaLor.Filer.Fpolicy {
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public class FpolicyDisableResult : ApiResult {
    
  }
}
