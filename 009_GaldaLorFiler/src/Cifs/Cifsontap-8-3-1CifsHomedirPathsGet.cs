/*
 * Pairs a parameterless cifs-homedir-paths-get request with a result whose only member is a list
 * of paths.
 */
namespace GaldaLor.Filer.Cifs
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("cifs-homedir-paths-get")]
  public class CifsHomedirPathsGet : GaldaLor.NaApi<GaldaLor.Filer.Cifs.CifsHomedirPathsGetResult>
  {
  }
  
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class CifsHomedirPathsGetResult : GaldaLor.ApiResult
  {
    private string[] HomedirPathsField;
    /// <summary>
    /// Each path is the text of one homedir-path-info child under homedir-paths, so the paths come
    /// back as bare strings in document order.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("homedir-path-info")]
    [System.Xml.Serialization.XmlArray("homedir-paths")]
    public string[] HomedirPaths
    {
      get
      {
        return this.HomedirPathsField;
      }
      set
      {
        this.HomedirPathsField = value;
      }
    }
  }
}
