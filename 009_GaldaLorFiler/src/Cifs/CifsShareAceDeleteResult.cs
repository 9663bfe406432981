namespace GaldaLor.Filer.Cifs {
  /// <summary>
  /// No members; the CifsShareAceDelete request names this type as its result.
  /// </summary>
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public class CifsShareAceDeleteResult : ApiResult {
    
  }
}
