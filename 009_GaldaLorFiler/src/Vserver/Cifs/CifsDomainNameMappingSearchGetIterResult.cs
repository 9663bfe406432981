/*
 * Reads a mapping search reply into CifsDomainNameMappingSearch records, the next-tag text and the
 * num-records count.
 */
namespace GaldaLor.Filer.Vserver.Cifs
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class CifsDomainNameMappingSearchGetIterResult : GaldaLor.ApiResult
  {
    private CifsDomainNameMappingSearch[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Holds one entry per cifs-domain-name-mapping-search child of attributes-list. The array is
    /// null, not empty, when the wrapper is missing.
    /// </summary>
    [global::System.Xml.Serialization.XmlArrayItemAttribute("cifs-domain-name-mapping-search")]
    [global::System.Xml.Serialization.XmlArray("attributes-list")]
          public CifsDomainNameMappingSearch[] AttributesList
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
    /// No Specified flag exists for this value, so its absence shows only as null.
    /// </summary>
    [XmlElement("num-records")]
          public long? NumRecords
    {
      get { return this.NumRecordsField; }
      set { this.NumRecordsField = value; }
    }

  }
}
