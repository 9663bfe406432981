namespace GaldaLor.Filer.Cifs
{
  /// <summary>
  /// The request carries no parameters.
  /// </summary>
  [global::System.Xml.Serialization.XmlRootAttribute("cifs-homedir-paths-get")]
  public class CifsHomedirPathsGet : GaldaLor.NaApi<GaldaLor.Filer.Cifs.CifsHomedirPathsGetResult>
  {
  }
  
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class CifsHomedirPathsGetResult : GaldaLor.ApiResult
  {
    private string[] HomedirPathsField;
    /// <summary>
    /// Each path arrives as the text of a homedir-path-info item, and the array keeps them in reply
    /// order.
    /// </summary>
    [global::System.Xml.Serialization.XmlArrayItemAttribute("homedir-path-info")]
    [global::System.Xml.Serialization.XmlArray("homedir-paths")]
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
