/*
 * Builds a cifs-home-directory-search-path-get-iter request paired with
 * CifsHomeDirectorySearchPathGetIterResult. CifsHomeDirectorySearchPath is the type of both the
 * query and desired-attributes elements, and a tag plus an optional max-records complete the
 * request.
 */
namespace GaldaLor.Filer.Vserver.Cifs
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  /// <summary>
  /// Get the home directory search path(s) for the CIFS
 /// server of a Vserver.
  ///</summary>
  /// <remarks>
  ///Search path info
  ///</remarks>
  [XmlRoot("cifs-home-directory-search-path-get-iter")]
  public partial class CifsHomeDirectorySearchPathGetIter : GaldaLor.NaApi<CifsHomeDirectorySearchPathGetIterResult>
  {
    private CifsHomeDirectorySearchPath DesiredAttributesField;
    private long? MaxRecordsField;
    /// <summary>
    /// The MaxRecords setter sets this flag, even for null. While it is false XmlSerializer skips
    /// max-records, so an untouched request sends no limit.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private CifsHomeDirectorySearchPath QueryField;
    private string TagField;
    [XmlElement("desired-attributes")]
          public CifsHomeDirectorySearchPath DesiredAttributes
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
          public CifsHomeDirectorySearchPath Query
    {
      get { return this.QueryField; }
      set { this.QueryField = value; }
    }
    /// <summary>
    /// A null value leaves out the tag element, and any other string goes out unchanged.
    /// </summary>
    [XmlElement("tag")]
          public string Tag
    {
      get { return this.TagField; }
      set { this.TagField = value; }
    }

  }
}
