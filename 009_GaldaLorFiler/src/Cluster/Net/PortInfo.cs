using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// This structure contains the update status of a port.
  /// </p>
  /// 
  ///<remarks>
  /// The port update status is available only for IFGRP ports.
  ///</remarks>
  ///
  ///<seealso cref="GaldaLor.Filer.Cluster.Net" />
  ///
  ///<summary>
  [XmlRoot("port-info")]
  public partial class PortInfo: NaSerializable {
    private string PortField;
    private string PortUpdateStatusField;
    private string PortUpdateStatusDetailsField;
    /// <summary>
    ///  Port name
    /// <summary>
    [XmlElement("port")]
    public string Port {
      // Port update status is reported only for interface group ports, so this names an ifgrp
      // rather than one of its physical member ports.
      get {
        return PortField;
      }
      set {
        PortField = value;
      }
    }
    /// <summary>
    ///  Port update status
    /// <summary>
    [XmlElement("port-update-status")]
    public string PortUpdateStatus {
      get {
        return PortUpdateStatusField;
      }
      set {
        PortUpdateStatusField = value;
      }
    }
    /// <summary>
    ///  Port update status details. This field is unset when port-update-status is success. If the update of a physical port within IFGRP failed, this field lists physical ports and the reason of the failure.
    /// <summary>
    [XmlElement("port-update-status-details")]
    public string PortUpdateStatusDetails {
      // Null after deserialization when the update succeeded. On failure it lists the failing
      // member ports and their reasons as one free-text string.
      get {
        return PortUpdateStatusDetailsField;
      }
      set {
        PortUpdateStatusDetailsField = value;
      }
    }
  }
}
