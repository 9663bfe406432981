/*
 * Serializable record for one net-ndp-default-router-info element, holding six text fields. Every
 * value, ExpireTime and Flag included, is kept as the raw string read from its child element, and
 * nothing here parses or checks it. Any time or flag value must be converted by whatever reads it.
 * Each property maps to one child element, and a null property is left out when written rather
 * than emitted as nil.
 */
namespace GaldaLor.Filer.Cluster.Net {
	using global::System.Xml.Serialization;

	[XmlRoot("net-ndp-default-router-info")]
	public partial class NetNdpDefaultRouterInfo : GaldaLor.NaSerializable { 
	    private string ExpireTimeField;
	    private string FlagField;
	    private string IpspaceField;
	    private string NodeField;
	    private string PortField;
	    private string RouterAddrField;
	    [XmlElement(ElementName="expire-time", IsNullable=false)]
	    public string ExpireTime {
	        get { return this.ExpireTimeField; }
	        set { this.ExpireTimeField = value; }
	    }
	
	    [XmlElement(ElementName="flag", IsNullable=false)]
	    public string Flag {
	        get { return this.FlagField; }
	        set { this.FlagField = value; }
	    }
	
	    [XmlElement(ElementName="ipspace", IsNullable=false)]
	    public string Ipspace {
	        get { return this.IpspaceField; }
	        set { this.IpspaceField = value; }
	    }
	
	    [XmlElement(ElementName="node", IsNullable=false)]
	    public string Node {
	        get { return this.NodeField; }
	        set { this.NodeField = value; }
	    }
	
	    [XmlElement(ElementName="port", IsNullable=false)]
	    public string Port {
	        get { return this.PortField; }
	        set { this.PortField = value; }
	    }
	
	    [XmlElement(ElementName="router-addr", IsNullable=false)]
	    public string RouterAddr {
	        get { return this.RouterAddrField; }
	        set { this.RouterAddrField = value; }
	    }
	}
}
