/*
 * Maps an fpolicy-passthrough-read-connection-info element. Strings name the server, node, policy,
 * vserver, control session, server status and disconnect reason, and two plain ints hold
 * connected-since and disconnected-since. The strings are omitted when null and read back as null
 * when their elements are absent.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Fpolicy;

namespace GaldaLor.Filer.Cluster.Fpolicy {
[global::System.Xml.Serialization.XmlRootAttribute("fpolicy-passthrough-read-connection-info")]
public partial class FpolicyPassthroughReadConnectionInfo : NaSerializable  {
    /// <summary>
    /// This is a plain int with no Specified flag beside it, so an absent connected-since element
    /// leaves it at 0, and 0 reads the same as missing.
    /// </summary>
    private int ConnectedSinceField;
    private string ControlSessionIdField;
    private string DisconnectReasonField;
    /// <summary>
    /// Works like ConnectedSinceField: there is no flag, and it stays 0 when disconnected-since is
    /// absent.
    /// </summary>
    private int DisconnectedSinceField;
    private string FpolicyServerField;
    private string NodeField;
    private string PolicyNameField;
    private string ServerStatusField;
    private string VserverField;
    [XmlElement("connected-since")]
    public int ConnectedSince {
      get { return ConnectedSinceField; }
      set { ConnectedSinceField = value; }
    }
    
    [XmlElement("control-session-id")]
    public string ControlSessionId {
      get { return ControlSessionIdField; }
      set { ControlSessionIdField = value; }
    }
    
    [XmlElement("disconnect-reason")]
    public string DisconnectReason {
      get { return DisconnectReasonField; }
      set { DisconnectReasonField = value; }
    }
    
    [XmlElement("disconnected-since")]
    public int DisconnectedSince {
      get { return DisconnectedSinceField; }
      set { DisconnectedSinceField = value; }
    }
    
    [XmlElement("fpolicy-server")]
    public string FpolicyServer {
      get { return FpolicyServerField; }
      set { FpolicyServerField = value; }
    }
    
    [XmlElement("node")]
    public string Node {
      get { return NodeField; }
      set { NodeField = value; }
    }
    
    [XmlElement("policy-name")]
    public string PolicyName {
      get { return PolicyNameField; }
      set { PolicyNameField = value; }
    }
    
    [XmlElement("server-status")]
    public string ServerStatus {
      get { return ServerStatusField; }
      set { ServerStatusField = value; }
    }
    
    [XmlElement("vserver")]
    public string Vserver {
      get { return VserverField; }
      set { VserverField = value; }
    }
}
}
