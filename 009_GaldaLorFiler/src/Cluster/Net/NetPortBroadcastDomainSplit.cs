/*
 * Request for net-port-broadcast-domain-split, paired with a result class that adds no fields. It
 * carries the existing broadcast domain name, its ipspace, the name for the new domain and a port
 * list, each written as a child element and left out when null.
 */
namespace GaldaLor.Filer.Cluster.Net {
	using global::System.Xml.Serialization;

	[XmlRoot("net-port-broadcast-domain-split")]
	public partial class NetPortBroadcastDomainSplit : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetPortBroadcastDomainSplitResult> { 
	    private string BroadcastDomainField;
	    private string IpspaceField;
	    private string NewBroadcastDomainField;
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
	
	    [XmlElement(ElementName="new-broadcast-domain", IsNullable=false)]
	    public string NewBroadcastDomain {
	        get { return this.NewBroadcastDomainField; }
	        set { this.NewBroadcastDomainField = value; }
	    }
	
	    /// <summary>
	    /// This uses the same wrapper layout as the create request: each array entry becomes one
	    /// net-qualified-port-name element inside ports.
	    /// </summary>
	    [XmlArray("ports", IsNullable=false)]
	    [XmlArrayItem("net-qualified-port-name")]
	    public string[] Ports {
	        get { return this.PortsField; }
	        set { this.PortsField = value; }
	    }
	}
}
