/*
 * Builds the net-connections-receive-window-size-modify request, which NaApi binds to
 * NetConnectionsReceiveWindowSizeModifyResult. Network, protocol and service go out as strings and
 * are omitted while null. receive-auto-tune (bool?) and receive-buffer (int?) are written only
 * after their setters raise the matching Specified flags.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Net;

namespace GaldaLor.Filer.Cluster.Net {
[global::System.Xml.Serialization.XmlRootAttribute("net-connections-receive-window-size-modify")]
public partial class NetConnectionsReceiveWindowSizeModify : NaApi <NetConnectionsReceiveWindowSizeModifyResult>
{
    private string NetworkField;
    private string ProtocolField;
    private bool? ReceiveAutoTuneField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReceiveAutoTuneSpecified;
    /// <summary>
    /// Typed int?, so receive-buffer is limited to the Int32 range. Assigning a value such as 65536
    /// sets ReceiveBufferSpecified, so the element is written as
    /// &lt;receive-buffer&gt;65536&lt;/receive-buffer&gt;.
    /// </summary>
    private int? ReceiveBufferField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReceiveBufferSpecified;
    private string ServiceField;
    [XmlElement("network")]
    public string Network {
      get { return NetworkField; }
      set { NetworkField = value; }
    }
    
    [XmlElement("protocol")]
    public string Protocol {
      get { return ProtocolField; }
      set { ProtocolField = value; }
    }
    
    [XmlElement("receive-auto-tune")]
    public bool? ReceiveAutoTune {
      get { return ReceiveAutoTuneField; }
      set { ReceiveAutoTuneField = value;
        ReceiveAutoTuneSpecified = true; }
    }
    
    [XmlElement("receive-buffer")]
    public int? ReceiveBuffer {
      get { return ReceiveBufferField; }
      set { ReceiveBufferField = value;
        ReceiveBufferSpecified = true; }
    }
    
    [XmlElement("service")]
    public string Service {
      get { return ServiceField; }
      set { ServiceField = value; }
    }
}
}
