/*
 * Empty response type for disk-sanown-assign, deserialized from results.
 */
namespace GaldaLor.Filer.Disk {
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public class DiskSanownAssignResult : ApiResult {
    
  }
}
