/*
 * Assembles a vserver-peer-transition-create request from a local vserver name, a source filer
 * name, a multipath address, a list of local LIF names and an optional return-record flag. It is
 * paired with VserverPeerTransitionCreateResult, whose result element holds a
 * VserverPeerTransitionInfo.
 */
namespace GaldaLor.Filer.Cluster.VserverPeerTransition
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  /// <summary>
  /// Configure a Vserver peer transition relationship.
  ///</summary>
  [XmlRoot("vserver-peer-transition-create")]
  public partial class VserverPeerTransitionCreate : GaldaLor.NaApi<VserverPeerTransitionCreateResult>
  {
    private string LocalVserverField;
    private string MultiPathAddressField;
    private bool? ReturnRecordField;
    /// <summary>
    /// Set when ReturnRecord is assigned; while it is false, return-record is not sent at all.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
    private string SrcFilerNameField;
    private string[] LocalLifsField;
    [XmlElement("local-vserver")]
          public string LocalVserver
    {
      get { return this.LocalVserverField; }
      set { this.LocalVserverField = value; }
    }
    [XmlElement("multi-path-address")]
          public string MultiPathAddress
    {
      get { return this.MultiPathAddressField; }
      set { this.MultiPathAddressField = value; }
    }
    [XmlElement("return-record")]
          public bool? ReturnRecord
    {
      get { return this.ReturnRecordField; }
      set { this.ReturnRecordField = value; this.ReturnRecordSpecified = true; }
    }
    [XmlElement("src-filer-name")]
          public string SrcFilerName
    {
      get { return this.SrcFilerNameField; }
      set { this.SrcFilerNameField = value; }
    }
    /// <summary>
    /// Serialized as local-lifs with one lif-name child per entry. An empty array writes an empty
    /// wrapper, while a null array writes nothing.
    /// </summary>
    [global::System.Xml.Serialization.XmlArrayItemAttribute("lif-name")]
    [global::System.Xml.Serialization.XmlArray("local-lifs")]
          public string[] LocalLifs
    {
      get { return this.LocalLifsField; }
      set { this.LocalLifsField = value; }
    }

  }
}
