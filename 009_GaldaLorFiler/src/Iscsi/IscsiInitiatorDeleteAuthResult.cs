/*
 * Empty response type for iscsi-initiator-delete-auth, read from results.
 */
namespace GaldaLor.Filer.Iscsi {
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public class IscsiInitiatorDeleteAuthResult : ApiResult {
    
  }
}
