namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;


	/// <summary>
	/// Output of the ndp clear command - deletes IPv6 neighbors.
	/// </summary>
	[XmlRoot("ndp-neighbor-info")]
	public partial class NdpNeighborInfo : NaSerializable {
		private string MacAddressField;
		private string NeighborAddressField;
		private string VserverField;
		/// <summary>
		/// Attribute:mac-address
		/// <para>
		/// MAC address for this neighbor. This could be empty if the state field
		/// has a value of incomplete or stale.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("mac-address")]	
		public string MacAddress {
			// Check for an empty value before parsing, since entries in incomplete or stale state
			// may carry none.
			get { return this.MacAddressField; }
			set { this.MacAddressField = value;}
		}
		
		/// <summary>
		/// Attribute:neighbor-address
		/// <para>
		/// IP address for this neighbor: this field must be set to DNS name or
		/// IPv6 address of the neighbor.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("neighbor-address")]	
		public string NeighborAddress {
			get { return this.NeighborAddressField; }
			set { this.NeighborAddressField = value;}
		}
		
		/// <summary>
		/// Attribute:vserver
		/// <para>
		/// Refers to a context: This field must always be set,
		/// otherwise the command will fail. If there is no value
		/// for this field, use the string "system"; this string
		/// refers to the node context.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("vserver")]	
		public string Vserver {
			// Must always be set or the command fails. Use the string system for the node context
			// instead of leaving it null.
			get { return this.VserverField; }
			set { this.VserverField = value;}
		}
	}
}
