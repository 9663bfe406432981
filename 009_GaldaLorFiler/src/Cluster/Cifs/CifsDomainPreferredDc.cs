using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cifs {
  [XmlRoot("cifs-domain-preferred-dc")]
  public partial class CifsDomainPreferredDc : NaSerializable {
    private string DomainField;
    private string[] PreferredDcField;
    private string VserverField;
    /// <summary>
    /// Name of the domain.
    /// </summary>
    [XmlElement("domain")]
    public string Domain {
      get {
        return this.DomainField;
      }
      set {
        this.DomainField = value;
      }
    }
    /// <summary>
    /// List of IP addresses of the preferred domain controllers
    /// configured for the domain.
    /// </summary>
    [XmlArrayItem("inet-address", IsNullable=false)]
    [XmlArray("preferred-dc")]
    public string[] PreferredDc {
      get {
        // Entries are written as inet-address children of a preferred-dc wrapper. A null array
        // leaves out the wrapper, while an empty array writes an empty one.
        return this.PreferredDcField;
      }
      set {
        this.PreferredDcField = value;
      }
    }
    /// <summary>
    /// Specifies the Vserver name on which the domain is configured.
    /// A Vserver is a logical file server in a storage system.
    /// A Vserver is a secure virtual storage server that contains data volumes
    /// and logical network interfaces (LIFs).
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
      get {
        // This scopes the preferred-DC list, so Domain on its own does not identify the entry.
        return this.VserverField;
      }
      set {
        this.VserverField = value;
      }
    }
  }
}
