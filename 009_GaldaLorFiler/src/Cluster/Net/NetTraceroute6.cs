/*
 * Request for net-traceroute6, whose reply NetTraceroute6Result returns the output as one text
 * block. String options are left out of the XML whenever they are null. Every numeric and boolean
 * option instead pairs a nullable backing field with a public XxxSpecified flag, and serialization
 * consults that flag, writing the element only when the flag is true. The property setters raise
 * those flags, so assigning an option is what puts it into the request, while options never
 * touched stay out entirely.
 */
namespace GaldaLor.Filer.Cluster.Net {
	using global::System.Xml.Serialization;

	[XmlRoot("net-traceroute6")]
	public partial class NetTraceroute6 : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetTraceroute6Result> { 
	    private bool? DebugModeField;
	    /// <summary>
	    /// This field is public so the serializer can match it to DebugMode by the Specified naming
	    /// convention, and XmlIgnore keeps the flag itself out of the XML. The DebugMode setter
	    /// sets it to true. Setting it back to false drops debug-mode from the output even while a
	    /// value is still stored.
	    /// </summary>
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DebugModeSpecified;
	    private string DestinationAddressField;
	    private long? FirstHopField;
	    /// <summary>
	    /// Like every XxxSpecified field here, it starts false, so a newly constructed request
	    /// sends none of the optional numeric or boolean options.
	    /// </summary>
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FirstHopSpecified;
	    private string GatewayField;
	    private int? HopLimitField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HopLimitSpecified;
	    private string InterfaceField;
	    private string InterfaceOwnerField;
	    private string NodeField;
	    private long? NqueriesField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NqueriesSpecified;
	    private bool? NumericField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumericSpecified;
	    private long? PacketSizeField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PacketSizeSpecified;
	    private long? PortField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortSpecified;
	    private bool? UseIcmp6Field;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseIcmp6Specified;
	    private bool? UseUdpField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseUdpSpecified;
	    private bool? VerboseField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
	    private int? WaitTimeField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WaitTimeSpecified;
	    [XmlElement(ElementName="debug-mode")]
	    public bool? DebugMode {
	        get { return this.DebugModeField; }
	        // Setting the value, even to null, marks the option as specified. For example,
	        // DebugMode = true produces a debug-mode element containing true.
	        set {
	            this.DebugModeField = value; 
	            this.DebugModeSpecified = true;
	        }
	    }
	
	    /// <summary>
	    /// DestinationAddress has no Specified flag; it appears whenever it is non-null.
	    /// </summary>
	    [XmlElement(ElementName="destination-address", IsNullable=false)]
	    public string DestinationAddress {
	        get { return this.DestinationAddressField; }
	        set { this.DestinationAddressField = value; }
	    }
	
	    [XmlElement(ElementName="first-hop")]
	    public long? FirstHop {
	        get { return this.FirstHopField; }
	        set {
	            this.FirstHopField = value; 
	            this.FirstHopSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="gateway", IsNullable=false)]
	    public string Gateway {
	        get { return this.GatewayField; }
	        set { this.GatewayField = value; }
	    }
	
	    /// <summary>
	    /// HopLimit and WaitTime are int?, unlike the long? counts and sizes, so values above
	    /// Int32.MaxValue cannot be assigned to them.
	    /// </summary>
	    [XmlElement(ElementName="hop-limit")]
	    public int? HopLimit {
	        get { return this.HopLimitField; }
	        set {
	            this.HopLimitField = value; 
	            this.HopLimitSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="interface", IsNullable=false)]
	    public string Interface {
	        get { return this.InterfaceField; }
	        set { this.InterfaceField = value; }
	    }
	
	    [XmlElement(ElementName="interface-owner", IsNullable=false)]
	    public string InterfaceOwner {
	        get { return this.InterfaceOwnerField; }
	        set { this.InterfaceOwnerField = value; }
	    }
	
	    [XmlElement(ElementName="node", IsNullable=false)]
	    public string Node {
	        get { return this.NodeField; }
	        set { this.NodeField = value; }
	    }
	
	    [XmlElement(ElementName="nqueries")]
	    public long? Nqueries {
	        get { return this.NqueriesField; }
	        set {
	            this.NqueriesField = value; 
	            this.NqueriesSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="numeric")]
	    public bool? Numeric {
	        get { return this.NumericField; }
	        set {
	            this.NumericField = value; 
	            this.NumericSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="packet-size")]
	    public long? PacketSize {
	        get { return this.PacketSizeField; }
	        set {
	            this.PacketSizeField = value; 
	            this.PacketSizeSpecified = true;
	        }
	    }
	
	    /// <summary>
	    /// This Port is a numeric option, unlike the string Port of the port requests in this
	    /// namespace.
	    /// </summary>
	    [XmlElement(ElementName="port")]
	    public long? Port {
	        get { return this.PortField; }
	        set {
	            this.PortField = value; 
	            this.PortSpecified = true;
	        }
	    }
	
	    /// <summary>
	    /// UseIcmp6 and UseUdp are set and written independently; this class does no cross-checking
	    /// between options.
	    /// </summary>
	    [XmlElement(ElementName="use-icmp6")]
	    public bool? UseIcmp6 {
	        get { return this.UseIcmp6Field; }
	        set {
	            this.UseIcmp6Field = value; 
	            this.UseIcmp6Specified = true;
	        }
	    }
	
	    [XmlElement(ElementName="use-udp")]
	    public bool? UseUdp {
	        get { return this.UseUdpField; }
	        set {
	            this.UseUdpField = value; 
	            this.UseUdpSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="verbose")]
	    public bool? Verbose {
	        get { return this.VerboseField; }
	        set {
	            this.VerboseField = value; 
	            this.VerboseSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="wait-time")]
	    public int? WaitTime {
	        get { return this.WaitTimeField; }
	        set {
	            this.WaitTimeField = value; 
	            this.WaitTimeSpecified = true;
	        }
	    }
	}
}
