namespace GaldaLor.Filer.Vserver.Cifs
{
  using System.Xml.Serialization;
  using System.Xml;
  using System.Xml.Schema;

  /// <summary>
  /// Gets all the Windows-UNIX mappings.
  ///</summary>
  [XmlRoot("cifs-domain-name-mapping-search-get-iter")]
  public partial class CifsDomainNameMappingSearchGetIter : GaldaLor.NaApi<CifsDomainNameMappingSearchGetIterResult>
  {
    /// <summary>
    /// Sent as &lt;desired-attributes&gt;. It takes a CifsDomainNameMappingSearch, the same type
    /// Query sends as &lt;query&gt;.
    /// </summary>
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
      // Any assignment, even null, sets MaxRecordsSpecified to true. No member shown here resets
      // the flag.
      set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }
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
