/*
 * Request object for the net-ipspaces-get call; XML serialization writes it under that root, with
 * Ipspace as an optional ipspace child element that is left out when null.
 */
namespace GaldaLor.Filer.Cluster.Net {
	using global::System.Xml.Serialization;

	[XmlRoot("net-ipspaces-get")]
	public partial class NetIpspacesGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetIpspacesGetResult> { 
	    private string IpspaceField;
	    [XmlElement(ElementName="ipspace", IsNullable=false)]
	    public string Ipspace {
	        get { return this.IpspaceField; }
	        set { this.IpspaceField = value; }
	    }
	}
}
