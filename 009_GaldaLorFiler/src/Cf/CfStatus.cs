/*
 * Declares the cf-status request, whose response type is CfStatusResult.
 */
namespace GaldaLor.Filer.Cf {
  [global::System.Xml.Serialization.XmlRootAttribute("cf-status")]
  public class CfStatus : NaApi<CfStatusResult> {
  }
}
