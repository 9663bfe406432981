/*
 * Builds the system-get-node-info-iter request, paired through the generic argument with
 * SystemGetNodeInfoIterResult. The same SystemInfo type fills both the query and
 * desired-attributes children, and a tag string and an optional record limit go alongside them.
 */
namespace GaldaLor.Filer.Cluster.System
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  /// <summary>
  /// Returns information about all nodes
  ///</summary>
  [XmlRoot("system-get-node-info-iter")]
  public partial class SystemGetNodeInfoIter : GaldaLor.NaApi<SystemGetNodeInfoIterResult>
  {
    private SystemInfo DesiredAttributesField;
    private long? MaxRecordsField;
    /// <summary>
    /// The MaxRecords setter sets this flag, and while it is false XmlSerializer leaves max-records
    /// out of the request.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private SystemInfo QueryField;
    private string TagField;
    [XmlElement("desired-attributes")]
          public SystemInfo DesiredAttributes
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
          public SystemInfo Query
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
