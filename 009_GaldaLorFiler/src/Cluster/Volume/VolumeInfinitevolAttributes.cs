/*
 * Holds a volume's infinite volume attributes as one serializable record: text fields, two
 * optional flags with Specified companions, two decimal size limits and a list of aggregate names.
 * The optional flags are written only after their setters have run. The two sizes are plain
 * decimals with no flag, so they are always written, and they read back as 0 when their elements
 * are missing.
 */
namespace GaldaLor.Filer.Cluster.Volume
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  /// <remarks>
  ///Infinitevol (ONTAPI 1.20 or higher) related
  ///</remarks>
  [XmlRoot("volume-infinitevol-attributes")]
  public partial class VolumeInfinitevolAttributes : GaldaLor.NaSerializable
  {
    private string ConstituentRoleField;
    private bool? EnableSnapdiffField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableSnapdiffSpecified;
    private bool? IsManagedByServiceField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsManagedByServiceSpecified;
    /// <summary>
    /// Because 0 is also the default, a size of 0 in this object cannot show whether the reply
    /// carried that value or left the element out.
    /// </summary>
    private decimal MaxDataConstituentSizeField;
    private decimal MaxNamespaceConstituentSizeField;
    private string StorageServiceField;
    private string[] NamespaceMirrorAggrListField;
    [XmlElement("constituent-role")]
          public string ConstituentRole
    {
      get { return this.ConstituentRoleField; }
      set { this.ConstituentRoleField = value; }
    }
    [XmlElement("enable-snapdiff")]
          public bool? EnableSnapdiff
    {
      get { return this.EnableSnapdiffField; }
      // Assigning through this property also sets EnableSnapdiffSpecified, so the flag follows
      // assignment rather than the value.
      set { this.EnableSnapdiffField = value; this.EnableSnapdiffSpecified = true; }
    }
    [XmlElement("is-managed-by-service")]
          public bool? IsManagedByService
    {
      get { return this.IsManagedByServiceField; }
      set { this.IsManagedByServiceField = value; this.IsManagedByServiceSpecified = true; }
    }
    [XmlElement("max-data-constituent-size")]
          public decimal MaxDataConstituentSize
    {
      get { return this.MaxDataConstituentSizeField; }
      set { this.MaxDataConstituentSizeField = value; }
    }
    [XmlElement("max-namespace-constituent-size")]
          public decimal MaxNamespaceConstituentSize
    {
      get { return this.MaxNamespaceConstituentSizeField; }
      set { this.MaxNamespaceConstituentSizeField = value; }
    }
    [XmlElement("storage-service")]
          public string StorageService
    {
      get { return this.StorageServiceField; }
      set { this.StorageServiceField = value; }
    }
    /// <summary>
    /// Written as a namespace-mirror-aggr-list wrapper that holds one aggr-name element per entry,
    /// in array order. A null array leaves out the wrapper.
    /// </summary>
    [global::System.Xml.Serialization.XmlArrayItemAttribute("aggr-name")]
    [global::System.Xml.Serialization.XmlArray("namespace-mirror-aggr-list")]
          public string[] NamespaceMirrorAggrList
    {
      get { return this.NamespaceMirrorAggrListField; }
      set { this.NamespaceMirrorAggrListField = value; }
    }

  }
}
