/*
 * Parameterless iscsi-isns-start request answered by IscsiIsnsStartResult.
 */
namespace GaldaLor.Filer.Iscsi {
  [global::System.Xml.Serialization.XmlRootAttribute("iscsi-isns-start")]
  public class IscsiIsnsStart : NaApi<IscsiIsnsStartResult> {
    
  }
}
