using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Nameservice {
  ///<summary>
  /// <p>
  /// Resolves the given hostname of the Vserver to the corresponding IP addresses.
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Nameservice.NameserviceGetIpFromHostnameResult" />
  ///
  ///<summary>
  [XmlRoot("nameservice-get-ip-from-hostname")]
  public partial class NameserviceGetIpFromHostname: NaApi<NameserviceGetIpFromHostnameResult> {
    private string AddressFamilyField;
    private string HostnameField;
    private string NodeField;
    private bool? ShowSourceField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShowSourceSpecified;
    private string VserverField;
    /// <summary>
    ///  <p>
    /// The address family of the IP addresses to return.
    ///  </p>
    /// </summary>
    [XmlElement("address-family")]
    public string AddressFamily {
      get {
        // Selects the address family of the returned addresses. Nothing here checks the string.
        return AddressFamilyField;
      }
      set {
        AddressFamilyField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The hostname of the Vserver.
    ///  </p>
    /// </summary>
    [XmlElement("hostname")]
    public string Hostname {
      get {
        return HostnameField;
      }
      set {
        HostnameField = value;
      }
    }
    /// <summary>
    /// Node and vserver are sent only when non-null, since XmlSerializer leaves out null strings.
    /// </summary>
    [XmlElement("node")]
    public string Node {
      get {
        return NodeField;
      }
      set {
        NodeField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// On input, it specifies whether to return the source of the IP addresses.
    ///  </p>
    /// </summary>
    [XmlElement("show-source")]
    public bool? ShowSource {
      get {
        return ShowSourceField;
      }
      set {
        ShowSourceField = value;
        // Any assignment marks the element as present. When it is true, the reply is asked to
        // include the resolution source.
        ShowSourceSpecified = true;
      }
    }
    /// <summary>
    /// Names the Vserver whose hostname is resolved.
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
      get {
        return VserverField;
      }
      set {
        VserverField = value;
      }
    }
  }
}
