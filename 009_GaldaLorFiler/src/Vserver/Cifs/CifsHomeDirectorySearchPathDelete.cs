namespace GaldaLor.Filer.Vserver.Cifs
{
  using System.Xml.Serialization;
  using System.Xml;
  using System.Xml.Schema;

  /// <summary>
  /// Delete the CIFS home directory search path.
  ///</summary>
  [XmlRoot("cifs-home-directory-search-path-delete")]
  public partial class CifsHomeDirectorySearchPathDelete : GaldaLor.NaApi<CifsHomeDirectorySearchPathDeleteResult>
  {
    /// <summary>
    /// The request's only input, written as the &lt;path&gt; element under the request root.
    /// </summary>
    [XmlElement("path")]
          public string Path
    {
      get { return this.PathField; }
      set { this.PathField = value; }
    }

  }
}
