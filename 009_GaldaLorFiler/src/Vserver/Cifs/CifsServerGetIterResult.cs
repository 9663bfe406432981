/*
 * Reads a CIFS server iteration reply into CifsServerConfig records, the next-tag text and the
 * num-records count.
 */
namespace GaldaLor.Filer.Vserver.Cifs
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class CifsServerGetIterResult : GaldaLor.ApiResult
  {
    private CifsServerConfig[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Holds one CifsServerConfig per cifs-server-config child of attributes-list, and a reply
    /// without the wrapper leaves the array null.
    /// </summary>
    [global::System.Xml.Serialization.XmlArrayItemAttribute("cifs-server-config")]
    [global::System.Xml.Serialization.XmlArray("attributes-list")]
          public CifsServerConfig[] AttributesList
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
    /// Null when the reply has no num-records element.
    /// </summary>
    [XmlElement("num-records")]
          public long? NumRecords
    {
      get { return this.NumRecordsField; }
      set { this.NumRecordsField = value; }
    }

  }
}
