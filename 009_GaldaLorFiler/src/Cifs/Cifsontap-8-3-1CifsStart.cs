namespace GaldaLor.Filer.Cifs
{
  /// <summary>
  /// With no parameters, the request is only the bare cifs-start element.
  /// </summary>
  [global::System.Xml.Serialization.XmlRootAttribute("cifs-start")]
  public class CifsStart : GaldaLor.NaApi<GaldaLor.Filer.Cifs.CifsStartResult>
  {
  }
  
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public class CifsStartResult : GaldaLor.ApiResult
  {
  }
}
