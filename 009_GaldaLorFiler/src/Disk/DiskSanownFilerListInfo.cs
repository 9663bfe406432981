/*
 * Parameterless disk-sanown-filer-list-info request; its response is
 * DiskSanownFilerListInfoResult.
 */
namespace GaldaLor.Filer.Disk {
  [global::System.Xml.Serialization.XmlRootAttribute("disk-sanown-filer-list-info")]
  public class DiskSanownFilerListInfo : NaApi<DiskSanownFilerListInfoResult> {
    
  }
}
