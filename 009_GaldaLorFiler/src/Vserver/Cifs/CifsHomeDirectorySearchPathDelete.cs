/*
 * Sends a cifs-home-directory-search-path-delete request that holds one path element, written as
 * given and left out when Path is null. It is paired with CifsHomeDirectorySearchPathDeleteResult.
 */
namespace GaldaLor.Filer.Vserver.Cifs
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  /// <summary>
  /// Delete the CIFS home directory search path.
  ///</summary>
  [XmlRoot("cifs-home-directory-search-path-delete")]
  public partial class CifsHomeDirectorySearchPathDelete : GaldaLor.NaApi<CifsHomeDirectorySearchPathDeleteResult>
  {
    private string PathField;
    [XmlElement("path")]
          public string Path
    {
      get { return this.PathField; }
      set { this.PathField = value; }
    }

  }
}
