/*
 * Declares a cifs-start request and its results class. Neither has members, so the request
 * serializes as an empty element.
 */
namespace GaldaLor.Filer.Cifs
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("cifs-start")]
  public class CifsStart : GaldaLor.NaApi<GaldaLor.Filer.Cifs.CifsStartResult>
  {
  }
  
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public class CifsStartResult : GaldaLor.ApiResult
  {
  }
}
