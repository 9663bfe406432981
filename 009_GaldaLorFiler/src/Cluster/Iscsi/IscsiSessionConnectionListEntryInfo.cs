using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Iscsi {
  ///<summary>
  /// <p>
  /// Holds connection information of an iSCSI session.
  /// </p>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Iscsi" />
  ///
  ///<summary>
  [XmlRoot("iscsi-session-connection-list-entry-info")]
  public partial class IscsiSessionConnectionListEntryInfo: NaSerializable {
    private string AuthenticationMethodField;
    private int? ConnectionIdField;
    private bool? DataDigestEnabledField;
    private bool? HeaderDigestEnabledField;
    private int? InitiatorMaxRcvDataSegmentLengthField;
    private string InterfaceNameField;
    private string LocalIpAddressField;
    private int? LocalIpPortField;
    private int? RcvWindowSizeField;
    private string RemoteIpAddressField;
    private int? RemoteIpPortField;
    private int? TargetMaxRcvDataSegmentLengthField;
    /// <summary>
    /// A reply-side type. Its int? and bool? setters set no Specified flag, and a missing element
    /// stays null rather than reading as 0 or false.
    /// </summary>
    [XmlElement("authentication-method")]
    public string AuthenticationMethod {
      get {
        return AuthenticationMethodField;
      }
      set {
        AuthenticationMethodField = value;
      }
    }
    [XmlElement("connection-id")]
    public int? ConnectionId {
      get {
        return ConnectionIdField;
      }
      set {
        ConnectionIdField = value;
      }
    }
    [XmlElement("data-digest-enabled")]
    public bool? DataDigestEnabled {
      get {
        // Null means the reply did not report this flag, which is not the same as disabled.
        return DataDigestEnabledField;
      }
      set {
        DataDigestEnabledField = value;
      }
    }
    [XmlElement("header-digest-enabled")]
    public bool? HeaderDigestEnabled {
      get {
        return HeaderDigestEnabledField;
      }
      set {
        HeaderDigestEnabledField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The maximum length of the data segment that is to be sent to the initiator.
    ///  </p>
    /// </summary>
    [XmlElement("initiator-max-rcv-data-segment-length")]
    public int? InitiatorMaxRcvDataSegmentLength {
      get {
        // Limit for data segments sent toward the initiator. target-max-rcv-data-segment-length
        // covers the other direction.
        return InitiatorMaxRcvDataSegmentLengthField;
      }
      set {
        InitiatorMaxRcvDataSegmentLengthField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The name of the network interface which is serving as the endpoint for
    /// this connection.
    ///  </p>
    /// </summary>
    [XmlElement("interface-name")]
    public string InterfaceName {
      get {
        return InterfaceNameField;
      }
      set {
        InterfaceNameField = value;
      }
    }
    [XmlElement("local-ip-address")]
    public string LocalIpAddress {
      get {
        // Local address and port belong to the interface named by interface-name, and the remote
        // ones belong to the peer.
        return LocalIpAddressField;
      }
      set {
        LocalIpAddressField = value;
      }
    }
    [XmlElement("local-ip-port")]
    public int? LocalIpPort {
      get {
        // A TCP port, so it falls within 0 to 65535, well inside int.
        return LocalIpPortField;
      }
      set {
        LocalIpPortField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The receive window size in bytes.
    ///  </p>
    /// </summary>
    [XmlElement("rcv-window-size")]
    public int? RcvWindowSize {
      get {
        // Measured in bytes, so 65536 means a 64 KiB receive window.
        return RcvWindowSizeField;
      }
      set {
        RcvWindowSizeField = value;
      }
    }
    [XmlElement("remote-ip-address")]
    public string RemoteIpAddress {
      get {
        return RemoteIpAddressField;
      }
      set {
        RemoteIpAddressField = value;
      }
    }
    [XmlElement("remote-ip-port")]
    public int? RemoteIpPort {
      get {
        return RemoteIpPortField;
      }
      set {
        RemoteIpPortField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The maximum length of the data segment to the target.
    ///  </p>
    /// </summary>
    [XmlElement("target-max-rcv-data-segment-length")]
    public int? TargetMaxRcvDataSegmentLength {
      get {
        return TargetMaxRcvDataSegmentLengthField;
      }
      set {
        TargetMaxRcvDataSegmentLengthField = value;
      }
    }
  }
}
