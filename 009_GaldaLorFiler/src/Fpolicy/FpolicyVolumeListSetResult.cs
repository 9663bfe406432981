/*
 * Empty response type for fpolicy-volume-list-set, read from results.
 */
namespace GaldaLor.Filer.Fpolicy {
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public class FpolicyVolumeListSetResult : ApiResult {
    
  }
}
