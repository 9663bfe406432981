/*
 * Builds an active-directory-account-get-iter request paired with
 * ActiveDirectoryAccountGetIterResult. ActiveDirectoryAccountConfig is the type of both query and
 * desired-attributes, next to a tag string and an optional max-records limit.
 */
namespace GaldaLor.Filer.Vserver.ActiveDirectory
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  /// <summary>
  /// Retrieves a list of Active Directory accounts.
  ///</summary>
  [XmlRoot("active-directory-account-get-iter")]
  public partial class ActiveDirectoryAccountGetIter : GaldaLor.NaApi<ActiveDirectoryAccountGetIterResult>
  {
    private ActiveDirectoryAccountConfig DesiredAttributesField;
    private long? MaxRecordsField;
    /// <summary>
    /// True only after the MaxRecords setter has run. XmlSerializer checks it to include or skip
    /// max-records, so assigning null still marks the element as present.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private ActiveDirectoryAccountConfig QueryField;
    private string TagField;
    [XmlElement("desired-attributes")]
          public ActiveDirectoryAccountConfig DesiredAttributes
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
          public ActiveDirectoryAccountConfig Query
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
