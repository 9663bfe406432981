/*
 * Forms a cifs-domain-name-mapping-search-get-iter request paired with
 * CifsDomainNameMappingSearchGetIterResult. A CifsDomainNameMappingSearch record serves as both
 * query and desired-attributes, together with a tag and an optional record limit.
 */
namespace GaldaLor.Filer.Vserver.Cifs
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  /// <summary>
  /// Gets all the Windows-UNIX mappings.
  ///</summary>
  [XmlRoot("cifs-domain-name-mapping-search-get-iter")]
  public partial class CifsDomainNameMappingSearchGetIter : GaldaLor.NaApi<CifsDomainNameMappingSearchGetIterResult>
  {
    private CifsDomainNameMappingSearch DesiredAttributesField;
    private long? MaxRecordsField;
    /// <summary>
    /// The MaxRecords setter keeps this flag in step, and XmlSerializer writes max-records only
    /// while it is true.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private CifsDomainNameMappingSearch QueryField;
    private string TagField;
    [XmlElement("desired-attributes")]
          public CifsDomainNameMappingSearch DesiredAttributes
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
    /// <summary>
    /// A null Query leaves out the query element entirely rather than sending an empty one.
    /// </summary>
    [XmlElement("query")]
          public CifsDomainNameMappingSearch Query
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
