/*
 * Parameterless fpolicy-disable request answered by FpolicyDisableResult.
 */
namespace GaldaLor.Filer.Fpolicy {
  [global::System.Xml.Serialization.XmlRootAttribute("fpolicy-disable")]
  public class FpolicyDisable : NaApi<FpolicyDisableResult> {
    
  }
}
