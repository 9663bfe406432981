namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Check the network connectivity using IPv6 probing, such as ICMP ECHO.<p>An example of the XML request:</p><pre class="cluster-xml-example">
	/// &lt;net-cluster-ping6&gt;
	///   &lt;disable-fragmentation-unicast&gt;1&lt;/disable-fragmentation-unicast&gt;
	///   &lt;interface&gt;em0&lt;/interface&gt;
	///   &lt;interface-owner&gt;vserver1&lt;/interface-owner&gt;
	///   &lt;node&gt;node1&lt;/node&gt;
	///   &lt;packet-size&gt;5600&lt;/packet-size&gt;
	///   &lt;retry-count&gt;42&lt;/retry-count&gt;
	/// &lt;/net-cluster-ping6&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("net-cluster-ping6")]
	public partial class NetClusterPing6 : NaApi<NetClusterPing6Result> {
		private long? BufferSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BufferSizeSpecified;
		private string DestinationAddressField;
		private bool? DisableFragmentationAllField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DisableFragmentationAllSpecified;
		private bool? DisableFragmentationUnicastField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DisableFragmentationUnicastSpecified;
		private string InterfaceField;
		private string InterfaceOwnerField;
		private long? IntervalField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IntervalSpecified;
		private string NodeField;
		private long? PacketSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PacketSizeSpecified;
		private long? RetryCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RetryCountSpecified;
		private bool? UseSourcePortField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseSourcePortSpecified;
		/// <summary>
		/// Attribute:buffer-size
		/// <para>
		/// Buffer size will be used in unidirectional and bi-directional
		/// mode. If the buffer size is equal or more than 256, it uses
		/// that buffer size. If buffer size is less than 256, it uses
		/// 256 as the buffer size. If buffer size is not provided, then
		/// it uses 1024 as buffer size. This bytes no need to account
		/// for the IP and UDP headers. In default ICMPv6 ECHO this
		/// value has no affect.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("buffer-size")]	
		public long? BufferSize {
			// Values below 256 are raised to 256, and an unset value means 1024: 100 gives 256,
			// and 300 stays 300. The size leaves out the IP and UDP headers and is ignored for
			// plain ICMPv6 ECHO.
			get { return this.BufferSizeField; }
			// As with every nullable field here, assigning null still sets the matching Specified
			// flag.
			set { this.BufferSizeField = value; this.BufferSizeSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:destination-address
		/// <para>
		/// IPv6 address of the remote node
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("destination-address")]	
		public string DestinationAddress {
			// Must be an IPv6 address, and it is sent as a string with no check here.
			get { return this.DestinationAddressField; }
			set { this.DestinationAddressField = value;}
		}
		
		/// <summary>
		/// Attribute:disable-fragmentation-all
		/// <para>
		/// Do not use IPv6 fragmentation on ICMPv6 ECHO_REQUEST,
		/// destination unreachable error, and any error SeaNet
		/// probes.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("disable-fragmentation-all")]	
		public bool? DisableFragmentationAll {
			get { return this.DisableFragmentationAllField; }
			set { this.DisableFragmentationAllField = value; this.DisableFragmentationAllSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:disable-fragmentation-unicast
		/// <para>
		/// Padded size is more than Maximum transfer unit (MTU)
		/// value, recompose all the fragmented packets with
		/// fragmentation disabled. This option is invalid if packet-size is
		/// not specified. Could have impact on buffer. No need to account for
		/// the IP and UDP headers.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("disable-fragmentation-unicast")]	
		public bool? DisableFragmentationUnicast {
			// Only valid together with PacketSize, so set both or neither.
			get { return this.DisableFragmentationUnicastField; }
			set { this.DisableFragmentationUnicastField = value; this.DisableFragmentationUnicastSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:interface
		/// <para>
		/// Attach a packet to a specified interface.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("interface")]	
		public string Interface {
			get { return this.InterfaceField; }
			set { this.InterfaceField = value;}
		}
		
		/// <summary>
		/// Attribute:interface-owner
		/// <para>
		/// Packets mostly owned by specific vserver/IPSpace
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("interface-owner")]	
		public string InterfaceOwner {
			// Names the Vserver or IPspace that owns the interface, such as vserver1 in the
			// example.
			get { return this.InterfaceOwnerField; }
			set { this.InterfaceOwnerField = value;}
		}
		
		/// <summary>
		/// Attribute:interval
		/// <para>
		/// Interval between probes in milliseconds
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("interval")]	
		public long? Interval {
			// Measured in milliseconds, so 1000 spaces the probes one second apart.
			get { return this.IntervalField; }
			set { this.IntervalField = value; this.IntervalSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:node
		/// <para>
		/// The node on which to perform the ping.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("node")]	
		public string Node {
			get { return this.NodeField; }
			set { this.NodeField = value;}
		}
		
		/// <summary>
		/// Attribute:packet-size
		/// <para>
		/// The size of the ICMP/IPv6 packet in bytes. Valid packet sizes
		/// are from 68 to 17800. This size includes IP and ICMP
		/// headers, and the remainder is padded using the data value
		/// specified in the data_byte option.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("packet-size")]	
		public long? PacketSize {
			// The valid range is 68 to 17800 bytes, counting the IP and ICMP headers.
			// DisableFragmentationUnicast is rejected unless this is set.
			get { return this.PacketSizeField; }
			set { this.PacketSizeField = value; this.PacketSizeSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:retry-count
		/// <para>
		/// Total number of probes should be sent before returning a
		/// failure.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("retry-count")]	
		public long? RetryCount {
			// The total number of probes sent before a failure is reported; the example uses 42.
			get { return this.RetryCountField; }
			set { this.RetryCountField = value; this.RetryCountSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:use-source-port
		/// <para>
		/// Using source port number, instead of random one
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("use-source-port")]	
		public bool? UseSourcePort {
			// Every assignment, null included, sets NumFailedSpecified to true, and this setter
			// never sets it back to false. The flag therefore shows that the property was
			// assigned, not that it holds a number. The reply root is the shared name results, so
			// this class is told apart from other replies only by the request that names it as its
			// result type. XmlSerializer reads entries only when they are named
			// qos-workload-modify-iter-info and skips items under any other name.
			get { return this.UseSourcePortField; }
			set { this.UseSourcePortField = value; this.UseSourcePortSpecified = true; }
		}
	}
}
