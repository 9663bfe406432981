/*
 * Reads the results element of a node info call into an array of SystemInfo records, a next-tag
 * string and a record count.
 */
namespace GaldaLor.Filer.Cluster.System
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class SystemGetNodeInfoIterResult : GaldaLor.ApiResult
  {
    private SystemInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Each system-info child inside attributes-list becomes one array entry, and without the
    /// wrapper the array stays null.
    /// </summary>
    [global::System.Xml.Serialization.XmlArrayItemAttribute("system-info")]
    [global::System.Xml.Serialization.XmlArray("attributes-list")]
          public SystemInfo[] AttributesList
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
    /// No Specified flag is paired with this value, so a missing num-records shows up only as null.
    /// </summary>
    [XmlElement("num-records")]
          public long? NumRecords
    {
      get { return this.NumRecordsField; }
      set { this.NumRecordsField = value; }
    }

  }
}
