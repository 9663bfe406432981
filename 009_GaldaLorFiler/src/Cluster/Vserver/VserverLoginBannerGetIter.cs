/*
 * Prepares a vserver-login-banner-get-iter request, paired with VserverLoginBannerGetIterResult.
 * Both the query and desired-attributes elements take a VserverLoginBannerInfo record, and a null
 * record leaves its element out.
 */
namespace GaldaLor.Filer.Cluster.Vserver
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  /// <remarks>
  ///Login banner configuration.
  ///</remarks>
  [XmlRoot("vserver-login-banner-get-iter")]
  public partial class VserverLoginBannerGetIter : GaldaLor.NaApi<VserverLoginBannerGetIterResult>
  {
    private VserverLoginBannerInfo DesiredAttributesField;
    private long? MaxRecordsField;
    /// <summary>
    /// Turns true inside the MaxRecords setter, so a request built without touching MaxRecords
    /// sends no max-records element.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private VserverLoginBannerInfo QueryField;
    private string TagField;
    [XmlElement("desired-attributes")]
          public VserverLoginBannerInfo DesiredAttributes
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
          public VserverLoginBannerInfo Query
    {
      get { return this.QueryField; }
      set { this.QueryField = value; }
    }
    /// <summary>
    /// Passed through as plain text; this class neither creates nor checks what the tag contains.
    /// </summary>
    [XmlElement("tag")]
          public string Tag
    {
      get { return this.TagField; }
      set { this.TagField = value; }
    }

  }
}
