/*
 * Builds a cg-start request from a snapshot name, a snapmirror label, two timeout elements and a
 * list of volume names, paired with CgStartResult, which carries a cg-id. Timeout is text, while
 * UserTimeout is an optional number with its own Specified flag, so the two are set and sent
 * independently.
 */
namespace GaldaLor.Filer.Vserver.Cg
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  /// <summary>
 ///Starts a new consistency group operation for snapshot creation.
 ///The cg-start must have at least one volume name. The
 ///cg-end must
 ///follow the cg-start to complete the operation.
  ///</summary>
  [XmlRoot("cg-start")]
  public partial class CgStart : GaldaLor.NaApi<CgStartResult>
  {
    private string SnapmirrorLabelField;
    private string SnapshotField;
    private string TimeoutField;
    private long? UserTimeoutField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UserTimeoutSpecified;
    private string[] VolumesField;
    [XmlElement("snapmirror-label")]
          public string SnapmirrorLabel
    {
      get { return this.SnapmirrorLabelField; }
      set { this.SnapmirrorLabelField = value; }
    }
    [XmlElement("snapshot")]
          public string Snapshot
    {
      get { return this.SnapshotField; }
      set { this.SnapshotField = value; }
    }
    [XmlElement("timeout")]
          public string Timeout
    {
      get { return this.TimeoutField; }
      set { this.TimeoutField = value; }
    }
    [XmlElement("user-timeout")]
          public long? UserTimeout
    {
      get { return this.UserTimeoutField; }
      set { this.UserTimeoutField = value; this.UserTimeoutSpecified = true; }
    }
    /// <summary>
    /// Written as volumes with one volume-name child per entry. A null array leaves out the volumes
    /// element and an empty array writes an empty wrapper; this class does not enforce any count.
    /// </summary>
    [global::System.Xml.Serialization.XmlArrayItemAttribute("volume-name")]
    [global::System.Xml.Serialization.XmlArray("volumes")]
          public string[] Volumes
    {
      get { return this.VolumesField; }
      set { this.VolumesField = value; }
    }

  }
}
