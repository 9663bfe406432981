/*
 * Holds one qtree record as an XmlSerializer-mapped object under a qtree-info root. Each public
 * property is bound by attribute to a lower-case hyphenated element and reads and writes a private
 * backing field, with no checks or conversion. Most values are plain strings, kept exactly as
 * received; only Id and IsExportPolicyInherited are nullable value types, so a reply that omits
 * either element leaves it null rather than 0 or false.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Qtree {
/// <summary>
/// The root name matters only when a QtreeInfo is serialized on its own; when it is nested in
/// another type, the containing member's element name is used instead.
/// </summary>
[XmlRoot(ElementName="qtree-info")]
public class QtreeInfo : GaldaLor.NaSerializable {
              [XmlElement(ElementName="export-policy")]
              public string ExportPolicy {
                  get { return ExportPolicyField; }
                  set { ExportPolicyField = value; }
              }
              private string ExportPolicyField;
              /// <summary>
              /// Id is nullable, so a missing id element leaves it null rather than 0. Unlike
              /// IsExportPolicyInherited, it records no flag when assigned.
              /// </summary>
              [XmlElement(ElementName="id")]
              public int? Id {
                  get { return IdField; }
                  set { IdField = value; }
              }
              private int? IdField;
              /// <summary>
              /// Assigning this property, even to null, also sets IsExportPolicyInheritedSpecified,
              /// and that flag is only ever set to true here.
              /// </summary>
              [XmlElement(ElementName="is-export-policy-inherited")]
              public bool? IsExportPolicyInherited {
                  get { return IsExportPolicyInheritedField; }
                  set { IsExportPolicyInheritedField = value; IsExportPolicyInheritedSpecified = true; }
              }
              private bool? IsExportPolicyInheritedField;
                /// <summary>
                /// Starts false and turns true on the first assignment through the setter; it is
                /// private, so only this class changes it.
                /// </summary>
                private bool IsExportPolicyInheritedSpecified = false;
              [XmlElement(ElementName="mode")]
              public string Mode {
                  get { return ModeField; }
                  set { ModeField = value; }
              }
              private string ModeField;
              [XmlElement(ElementName="oplocks")]
              public string Oplocks {
                  get { return OplocksField; }
                  set { OplocksField = value; }
              }
              private string OplocksField;
              [XmlElement(ElementName="qtree")]
              public string Qtree {
                  get { return QtreeField; }
                  set { QtreeField = value; }
              }
              private string QtreeField;
              [XmlElement(ElementName="security-style")]
              public string SecurityStyle {
                  get { return SecurityStyleField; }
                  set { SecurityStyleField = value; }
              }
              private string SecurityStyleField;
              [XmlElement(ElementName="status")]
              public string Status {
                  get { return StatusField; }
                  set { StatusField = value; }
              }
              private string StatusField;
              [XmlElement(ElementName="volume")]
              public string Volume {
                  get { return VolumeField; }
                  set { VolumeField = value; }
              }
              private string VolumeField;
              [XmlElement(ElementName="vserver")]
              public string Vserver {
                  get { return VserverField; }
                  set { VserverField = value; }
              }
              private string VserverField;
}
}
