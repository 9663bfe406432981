/*
 * Request for net-port-broadcast-domain-create, whose reply is read as
 * NetPortBroadcastDomainCreateResult. It carries a broadcast domain name, an ipspace, an optional
 * MTU and a port list, each written as a child of the request root.
 */
namespace GaldaLor.Filer.Cluster.Net {
	using global::System.Xml.Serialization;

	[XmlRoot("net-port-broadcast-domain-create")]
	public partial class NetPortBroadcastDomainCreate : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetPortBroadcastDomainCreateResult> { 
	    private string BroadcastDomainField;
	    private string IpspaceField;
	    private long? MtuField;
	    private string[] PortsField;
	    [XmlElement(ElementName="broadcast-domain", IsNullable=false)]
	    public string BroadcastDomain {
	        get { return this.BroadcastDomainField; }
	        set { this.BroadcastDomainField = value; }
	    }
	
	    [XmlElement(ElementName="ipspace", IsNullable=false)]
	    public string Ipspace {
	        get { return this.IpspaceField; }
	        set { this.IpspaceField = value; }
	    }
	
	    [XmlElement(ElementName="mtu")]
	    public long? Mtu {
	        get { return this.MtuField; }
	        set { this.MtuField = value; }
	    }
	
	    /// <summary>
	    /// Ports is written as a ports wrapper with one net-qualified-port-name child per entry. A
	    /// null array omits the wrapper, while an empty array writes an empty ports element.
	    /// </summary>
	    [XmlArray("ports", IsNullable=false)]
	    [XmlArrayItem("net-qualified-port-name")]
	    public string[] Ports {
	        get { return this.PortsField; }
	        set { this.PortsField = value; }
	    }
	}
}
