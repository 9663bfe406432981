using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Nameservice {
  ///<summary>
  /// <p>
  /// Output of the "nameservice-get-ip-from-hostname" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Nameservice.NameserviceGetIpFromHostname" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public partial class NameserviceGetIpFromHostnameResult: ApiResult {
    private string[] IpaddressField;
    private string SourceField;
    /// <summary>
    ///  <p>
    /// IP addresses for the given hostname
    ///  </p>
    /// </summary>
    [XmlArrayItem("ip-address")]
    [XmlArray("ipaddress")]
    public string[] Ipaddress {
      // The wrapper element "ipaddress" holds "ip-address" items. Both names must match the reply
      // XML, or the addresses are not read into the array.
      get {
        return IpaddressField;
      }
      set {
        IpaddressField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Resolution source of the IP addresses.  Possible values include:
    /// local-file - IP address is resolved from /etc/hosts
    /// dns - IP address is resolved from a DNS server
    /// nis - IP address is resolved from a NIS server
    /// none - Hostname is not resolved
    ///  </p>
    /// </summary>
    [XmlElement("source")]
    public string Source {
      get {
        // Possible values include local-file, dns, nis or none, where none means the hostname was
        // not resolved. Expect it only when show-source was requested.
        return SourceField;
      }
      set {
        SourceField = value;
      }
    }
  }
}
