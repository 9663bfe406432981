namespace GaldaLor.Filer.Disk {
  /// <summary>
  /// No members; the DiskSanownAssign request names this type as its result.
  /// </summary>
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public class DiskSanownAssignResult : ApiResult {
    
  }
}
