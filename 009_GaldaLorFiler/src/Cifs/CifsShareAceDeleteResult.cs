/*
 * Empty response type for cifs-share-ace-delete, read from a results element.
 */
namespace GaldaLor.Filer.Cifs {
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public class CifsShareAceDeleteResult : ApiResult {
    
  }
}
