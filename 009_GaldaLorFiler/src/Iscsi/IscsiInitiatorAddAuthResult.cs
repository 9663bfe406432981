/*
 * Empty response type for iscsi-initiator-add-auth, read from results.
 */
namespace GaldaLor.Filer.Iscsi {
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public class IscsiInitiatorAddAuthResult : ApiResult {
    
  }
}
