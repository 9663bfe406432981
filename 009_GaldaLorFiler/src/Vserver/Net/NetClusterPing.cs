namespace GaldaLor.Filer.Vserver.Net {
using global::System.Xml.Serialization;

/// <summary>
/// Ping an IP address on a cluster node (physical or virtual IP).
/// </summary>
[XmlRootAttribute("net-cluster-ping")]
public partial class NetClusterPing : NaApi<NetClusterPingResult> {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RetryCountSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseSourcePortSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WaitSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WaitResponseSpecified;

    /// <summary>
    /// Destination IP address to ping.
    /// </summary>
    [XmlElement("destination-address")]
    public string DestinationAddress {
        get { return this.DestinationAddressField; }
        set { this.DestinationAddressField = value; }
    }
    private string DestinationAddressField;

    /// <summary>
    /// Interface to use for pinging.
    /// An interface is required when the destination-address is a link-local IPv6 address. In this case, the interface may be specified as either a physical interface (e.g.: e0a) or a virtual interface (e.g.: e0a-10).
    /// </summary>
    [XmlElement("interface")]
    public string Interface {
        // Required when destination-address is a link-local IPv6 address such as fe80::1. Give
        // either a physical name like e0a or a virtual one like e0a-10.
        get { return this.InterfaceField; }
        set { this.InterfaceField = value; }
    }
    private string InterfaceField;

    /// <summary>
    /// Owning node of the interface (required if source address is link-local).
    /// </summary>
    [XmlElement("interface-owner")]
    public string InterfaceOwner {
        // Goes with interface and is required when the source address is link-local.
        get { return this.InterfaceOwnerField; }
        set { this.InterfaceOwnerField = value; }
    }
    private string InterfaceOwnerField;

    /// <summary>
    /// Triggering node name.
    /// </summary>
    [XmlElement("node")]
    public string Node {
        get { return this.NodeField; }
        set { this.NodeField = value; }
    }
    private string NodeField;

    /// <summary>
    /// Number of retries before giving up.
    /// </summary>
    [XmlElement("retry-count")]
    public long? RetryCount {
        get { return this.RetryCountField; }
        set {
            this.RetryCountField = value;
            // Any assignment, null included, marks the retry count as specified.
            this.RetryCountSpecified = true;
        }
    }
    private long? RetryCountField;

    /// <summary>
    /// Use source port.
    /// </summary>
    [XmlElement("use-source-port")]
    public bool? UseSourcePort {
        get { return this.UseSourcePortField; }
        set {
            this.UseSourcePortField = value;
            this.UseSourcePortSpecified = true;
        }
    }
    private bool? UseSourcePortField;

    /// <summary>
    /// Time between successive pings (whether successful or not), in seconds.
    /// </summary>
    [XmlElement("wait")]
    public long? Wait {
        get { return this.WaitField; }
        set {
            this.WaitField = value;
            // Seconds between successive pings, whether or not a reply arrived.
            this.WaitSpecified = true;
        }
    }
    private long? WaitField;

    /// <summary>
    /// The maximum wait time for each ping response to arrive, in seconds.
    /// While a timeout value indicates the maximum issue of a ping reply, it is recommended to keep the set to at least 1 second due to pings having debug value and even local networks experiencing momentary failures.
    /// </summary>
    [XmlElement("wait-response")]
    public long? WaitResponse {
        get { return this.WaitResponseField; }
        set {
            this.WaitResponseField = value;
            // Timeout in seconds for each reply. Keep it at 1 or more, since even local networks
            // fail for brief moments.
            this.WaitResponseSpecified = true;
        }
    }
    private long? WaitResponseField;

}
}
