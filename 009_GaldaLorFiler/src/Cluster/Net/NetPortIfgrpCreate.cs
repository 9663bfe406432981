using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// Creates an interface group.
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Net.NetPortIfgrpCreateResult" />
  ///
  ///<summary>
  [XmlRoot("net-port-ifgrp-create")]
  public partial class NetPortIfgrpCreate: NaApi<NetPortIfgrpCreateResult> {
    private string DistributionFunctionField;
    private string IfgrpNameField;
    private string ModeField;
    private string NodeField;
    private bool? ReturnRecordField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
    /// <summary>
    ///  <p>
    /// The function the LACP layer should use when hashing frames
    /// across multiple ports in an active-active ifgrp.
    ///  </p>
    /// 
    ///  <p>
    /// Possible values are:
    /// "mac" - hashes destination and source MAC addresses,
    /// "ip"  - hashes destination and source IP addresses,
    /// "port" - hashes TCP/UDP ports,
    /// "sequential" - evenly distributes packets on a packet by packet basis.
    ///  </p>
    /// </summary>
    [XmlElement("distribution-function")]
    public string DistributionFunction {
      get {
        // Sets the hash for spreading frames across member ports: "mac", "ip", "port" or
        // "sequential". Nothing here checks the string, so a misspelling reaches the server as is.
        return DistributionFunctionField;
      }
      set {
        DistributionFunctionField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The name of the interface group to be created.
    /// </p>
    /// </summary>
    [XmlElement("ifgrp-name")]
    public string IfgrpName {
      get {
        return IfgrpNameField;
      }
      set {
        IfgrpNameField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Links mode. Can be:
    /// "multimode"   - EtherChannel or 802.3ad LACP in static mode,
    /// "multimode_lacp"  - 802.3ad LACP in dynamic mode,
    /// "singlemode"  - active-backup policy.
    ///  </p>
    /// </summary>
    [XmlElement("mode")]
    public string Mode {
      get {
        // Must be one of "multimode", "multimode_lacp" or "singlemode". The distribution function
        // applies to the active-active modes, not to singlemode's active-backup policy.
        return ModeField;
      }
      set {
        ModeField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Home node for interface group.
    ///  </p>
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
    /// If set to true, returns the newly created port ifgrp in the
    /// response.
    ///  </p>
    /// </summary>
    [XmlElement("return-record")]
    public bool? ReturnRecord {
      get {
        return ReturnRecordField;
      }
      set {
        ReturnRecordField = value;
        // The reply's result element carries the new ifgrp only when this is true. Every
        // assignment marks the element for serialization.
        ReturnRecordSpecified = true;
      }
    }
  }
}
