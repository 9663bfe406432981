/*
 * Reply paired with NetIpspacesGet through that request's NaApi type argument, read from a results
 * element into three string arrays. Each array is filled from a wrapper element whose repeated
 * children each become one entry. A wrapper missing from the reply leaves its array null.
 */
namespace GaldaLor.Filer.Cluster.Net {
	using global::System.Xml.Serialization;

	[XmlRoot("results")]
	public partial class NetIpspacesGetResult : GaldaLor.ApiResult { 
	    private string[] BroadcastDomainsField;
	    private string[] PortsField;
	    private string[] VserversField;
	    /// <summary>
	    /// For example, two broadcast-domain-name children inside broadcast-domains give a
	    /// two-element array.
	    /// </summary>
	    [XmlArray("broadcast-domains", IsNullable=false)]
	    [XmlArrayItem("broadcast-domain-name")]
	    public string[] BroadcastDomains {
	        get { return this.BroadcastDomainsField; }
	        set { this.BroadcastDomainsField = value; }
	    }
	
	    [XmlArray("ports", IsNullable=false)]
	    [XmlArrayItem("net-qualified-port-name")]
	    public string[] Ports {
	        get { return this.PortsField; }
	        set { this.PortsField = value; }
	    }
	
	    [XmlArray("vservers", IsNullable=false)]
	    [XmlArrayItem("vserver-name")]
	    public string[] Vservers {
	        get { return this.VserversField; }
	        set { this.VserversField = value; }
	    }
	}
}
