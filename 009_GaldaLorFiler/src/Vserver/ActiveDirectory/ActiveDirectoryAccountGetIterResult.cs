/*
 * Deserializes an account iteration reply into an ActiveDirectoryAccountConfig array, the next-tag
 * text and an optional record count.
 */
namespace GaldaLor.Filer.Vserver.ActiveDirectory
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class ActiveDirectoryAccountGetIterResult : GaldaLor.ApiResult
  {
    private ActiveDirectoryAccountConfig[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Each active-directory-account-config child under attributes-list becomes one entry, in
    /// document order.
    /// </summary>
    [global::System.Xml.Serialization.XmlArrayItemAttribute("active-directory-account-config")]
    [global::System.Xml.Serialization.XmlArray("attributes-list")]
          public ActiveDirectoryAccountConfig[] AttributesList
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
    /// This value is nullable, so a reply without num-records gives null rather than 0.
    /// </summary>
    [XmlElement("num-records")]
          public long? NumRecords
    {
      get { return this.NumRecordsField; }
      set { this.NumRecordsField = value; }
    }

  }
}
