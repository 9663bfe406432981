using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cifs {
  [XmlRoot("cifs-local-group-members")]
  public partial class CifsLocalGroupMembers : NaSerializable {
    private string GroupNameField;
    private string MemberField;
    private string VserverField;
    /// <summary>
    /// Name of the local group.
    /// </summary>
    [XmlElement("group-name")]
    public string GroupName {
      get {
        return this.GroupNameField;
      }
      set {
        this.GroupNameField = value;
      }
    }
    /// <summary>
    /// members of the local group.
    /// </summary>
    [XmlElement("member")]
    public string Member {
      get {
        // Member is a single string, not a list, so one instance carries one member value.
        return this.MemberField;
      }
      set {
        this.MemberField = value;
      }
    }
    /// <summary>
    /// Specifies the Vserver name in which the CIFS local
    /// group is created. A Vserver is a logical file server in a storage system.
    /// It provides end-to-end namespace virtualization over storage
    /// resources such that its data volumes can be spread across
    /// the cluster.
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
      get {
        // Reading GroupName together with Vserver gives the group's scope, since a local group is
        // created inside a Vserver.
        return this.VserverField;
      }
      set {
        this.VserverField = value;
      }
    }
  }
}
