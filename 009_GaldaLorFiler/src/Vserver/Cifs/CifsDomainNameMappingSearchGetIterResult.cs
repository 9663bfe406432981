namespace GaldaLor.Filer.Vserver.Cifs
{
  using System.Xml.Serialization;
  using System.Xml;
  using System.Xml.Schema;

  [XmlRoot("results")]
  public partial class CifsDomainNameMappingSearchGetIterResult : GaldaLor.ApiResult
  {
    /// <summary>
    /// &lt;attributes-list&gt; holds one &lt;cifs-domain-name-mapping-search&gt; element per
    /// mapping. Four children read as a four-element array.
    /// </summary>
    [global::System.Xml.Serialization.XmlArrayItemAttribute("cifs-domain-name-mapping-search")]
    [global::System.Xml.Serialization.XmlArray("attributes-list")]
          public CifsDomainNameMappingSearch[] AttributesList
    {
      get { return this.AttributesListField; }
      set { this.AttributesListField = value; }
    }
    /// <summary>
    /// Same string type as the request's Tag property.
    /// </summary>
    [XmlElement("next-tag")]
          public string NextTag
    {
      get { return this.NextTagField; }
      set { this.NextTagField = value; }
    }
    [XmlElement("num-records")]
          public long? NumRecords
    {
      get { return this.NumRecordsField; }
      set { this.NumRecordsField = value; }
    }

  }
}
