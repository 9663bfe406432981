/*
 * Reads a login banner iteration reply: banner records from attributes-list, plus the next-tag
 * text and the num-records count.
 */
namespace GaldaLor.Filer.Cluster.Vserver
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class VserverLoginBannerGetIterResult : GaldaLor.ApiResult
  {
    private VserverLoginBannerInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Holds one entry per vserver-login-banner-info child. A reply without an attributes-list
    /// wrapper leaves the array null rather than empty, so code that loops over it has to allow for
    /// null.
    /// </summary>
    [global::System.Xml.Serialization.XmlArrayItemAttribute("vserver-login-banner-info")]
    [global::System.Xml.Serialization.XmlArray("attributes-list")]
          public VserverLoginBannerInfo[] AttributesList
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
    [XmlElement("num-records")]
          public long? NumRecords
    {
      get { return this.NumRecordsField; }
      set { this.NumRecordsField = value; }
    }

  }
}
