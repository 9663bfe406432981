/*
 * Request for net-port-ifgrp-add-port, made of three strings: the interface group name, the node
 * and the port. Each string is written as its own child element when non-null and omitted when
 * null. The paired reply type, NetPortIfgrpAddPortResult, carries no fields of its own.
 */
namespace GaldaLor.Filer.Cluster.Net {
	using global::System.Xml.Serialization;

	[XmlRoot("net-port-ifgrp-add-port")]
	public partial class NetPortIfgrpAddPort : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetPortIfgrpAddPortResult> { 
	    private string IfgrpNameField;
	    private string NodeField;
	    private string PortField;
	    [XmlElement(ElementName="ifgrp-name", IsNullable=false)]
	    public string IfgrpName {
	        get { return this.IfgrpNameField; }
	        set { this.IfgrpNameField = value; }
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
	}
}
