/*
 * Reads a search path iteration reply into CifsHomeDirectorySearchPath records, a next-tag string
 * and a num-records count.
 */
namespace GaldaLor.Filer.Vserver.Cifs
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class CifsHomeDirectorySearchPathGetIterResult : GaldaLor.ApiResult
  {
    private CifsHomeDirectorySearchPath[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Each cifs-home-directory-search-path under attributes-list becomes one entry, kept in
    /// document order, and a missing wrapper leaves the array null.
    /// </summary>
    [global::System.Xml.Serialization.XmlArrayItemAttribute("cifs-home-directory-search-path")]
    [global::System.Xml.Serialization.XmlArray("attributes-list")]
          public CifsHomeDirectorySearchPath[] AttributesList
    {
      get { return this.AttributesListField; }
      set { this.AttributesListField = value; }
    }
    [XmlElement("next-tag")]
          public string NextTag
    {
      get { return this.NextTagField; }
      set { this.NextTagField = value; }
    }
    /// <summary>
    /// Reads as null, not 0, when num-records is absent.
    /// </summary>
    [XmlElement("num-records")]
          public long? NumRecords
    {
      get { return this.NumRecordsField; }
      set { this.NumRecordsField = value; }
    }

  }
}
