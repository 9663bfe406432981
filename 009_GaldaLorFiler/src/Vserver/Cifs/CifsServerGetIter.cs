/*
 * Forms a cifs-server-get-iter request paired with CifsServerGetIterResult. CifsServerConfig is
 * used for both the query and desired-attributes elements, alongside a tag and an optional record
 * limit.
 */
namespace GaldaLor.Filer.Vserver.Cifs
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  /// <summary>
  /// Get all CIFS server(s) and its config information.
  ///</summary>
  [XmlRoot("cifs-server-get-iter")]
  public partial class CifsServerGetIter : GaldaLor.NaApi<CifsServerGetIterResult>
  {
    private CifsServerConfig DesiredAttributesField;
    private long? MaxRecordsField;
    /// <summary>
    /// Becomes true when MaxRecords is assigned, and max-records is written only while it stays
    /// true, so a caller can clear it to drop the limit.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private CifsServerConfig QueryField;
    private string TagField;
    [XmlElement("desired-attributes")]
          public CifsServerConfig DesiredAttributes
    {
      get { return this.DesiredAttributesField; }
      set { this.DesiredAttributesField = value; }
    }
    [XmlElement("max-records")]
          public long? MaxRecords
    {
      get { return this.MaxRecordsField; }
      set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }
    [XmlElement("query")]
          public CifsServerConfig Query
    {
      get { return this.QueryField; }
      set { this.QueryField = value; }
    }
    [XmlElement("tag")]
          public string Tag
    {
      get { return this.TagField; }
      set { this.TagField = value; }
    }

  }
}
