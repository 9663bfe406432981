/*
 * Carries the three inputs of a system-image-modify request: image and node as text, and an
 * optional is-default flag. The request is paired with SystemImageModifyResult through the generic
 * argument.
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
  /// Modify the Data ONTAP image's attributes on
 ///the given node.
  ///</summary>
  [XmlRoot("system-image-modify")]
  public partial class SystemImageModify : GaldaLor.NaApi<SystemImageModifyResult>
  {
    private string ImageField;
    private bool? IsDefaultField;
    /// <summary>
    /// Becomes true once IsDefault is assigned, even when the value is null. Until then is-default
    /// is not written, so leaving it untouched is not the same as sending false.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDefaultSpecified;
    private string NodeField;
    [XmlElement("image")]
          public string Image
    {
      get { return this.ImageField; }
      set { this.ImageField = value; }
    }
    [XmlElement("is-default")]
          public bool? IsDefault
    {
      get { return this.IsDefaultField; }
      set { this.IsDefaultField = value; this.IsDefaultSpecified = true; }
    }
    [XmlElement("node")]
          public string Node
    {
      get { return this.NodeField; }
      set { this.NodeField = value; }
    }

  }
}
