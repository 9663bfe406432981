namespace GaldaLor.Filer.Vserver.Net {
using global::System.Xml.Serialization;
/// <summary>
/// Failover group attributes.
/// </summary>
[XmlRootAttribute("net-failover-group-info")]
public class NetFailoverGroupInfo : GaldaLor.NaSerializable {

    /// <summary>
    /// Broadcast domain to which given failover group is subscribed.
    /// This field is required when creating a failover group.
    /// </summary>
    [XmlElement("broadcast-domain")]
    public string BroadcastDomain {
        // Required when creating a failover group.
        get { return this.BroadcastDomainField; }
        set { this.BroadcastDomainField = value; }
    }
    private string BroadcastDomainField;

    /// <summary>
    /// Name of failover group. This field is required when creating a failover group and serves as the key when retrieving information about a specified failover group.
    /// </summary>
    [XmlElement("failover-group")]
    public string FailoverGroup {
        // Required when creating a group, and used as the key when fetching a single group.
        get { return this.FailoverGroupField; }
        set { this.FailoverGroupField = value; }
    }
    private string FailoverGroupField;

    /// <summary>
    /// Targets are created in the form &quot;&lt;target-node&gt;:&lt;target-port&gt;&quot;. In general, the targets are one or more (node, port) pairs, which must be either all physical (ifgroups with no VLANs) or all virtual (VLANs). Specification of targets is required when a failover group is created.
    /// </summary>
    [XmlArray("targets")]
    [XmlArrayItem("net-qualified-port-name")]
    public string[] Targets {
        // Each entry takes the form "node:port", for example "node1:e0a". Entries must be either
        // all physical ports or all VLANs, never a mix. Null when the element is absent.
        get { return this.TargetsField; }
        set { this.TargetsField = value; }
    }
    private string[] TargetsField;

    /// <summary>
    /// Vserver in which failover group resides.
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
        get { return this.VserverField; }
        set { this.VserverField = value; }
    }
    private string VserverField;

}
}
