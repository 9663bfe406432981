/*
 * Carries the changes to one node's service processor network setup as an XML request whose reply,
 * rooted at "results", has no content. Each property maps to the element with the matching name.
 * String properties are left out while null. The two value-typed properties, is-enabled and
 * prefix-length, each have an XmlIgnore'd Specified flag that their setters raise, so only fields
 * that have been assigned are sent.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
	/// <summary>
	/// cDotTypedefs/service-processor-network-modify: 
	/// <para>
	/// Modifies the Service processor network configuration for a node
	/// </para>
	/// </summary>
	[XmlRoot("service-processor-network-modify")]
	public partial class ServiceProcessorNetworkModify : NaApi<ServiceProcessorNetworkModifyResult>
	{
		private String AddressTypeField;
		private String DhcpField;
		private String GatewayIpAddressField;
		private String IpAddressField;
		private Nullable<bool> IsEnabledField;
		/// <summary>
		/// Set true by the IsEnabled setter even when null is assigned; reset it by hand to drop
		/// is-enabled from the request again.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
		private String NetmaskField;
		private String NodeField;
		private Nullable<Int32> PrefixLengthField;
		/// <summary>
		/// Follows the same rule as IsEnabledSpecified: prefix-length is only written after
		/// PrefixLength has been set, and the setter never clears this flag.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PrefixLengthSpecified;

		[XmlElement("address-type")]
		public String AddressType
		{
			get { return this.AddressTypeField; }
			set { this.AddressTypeField = value; }
		}
		[XmlElement("dhcp")]
		public String Dhcp
		{
			get { return this.DhcpField; }
			set { this.DhcpField = value; }
		}
		[XmlElement("gateway-ip-address")]
		public String GatewayIpAddress
		{
			get { return this.GatewayIpAddressField; }
			set { this.GatewayIpAddressField = value; }
		}
		[XmlElement("ip-address")]
		public String IpAddress
		{
			get { return this.IpAddressField; }
			set { this.IpAddressField = value; }
		}
		[XmlElement("is-enabled")]
		public Nullable<bool> IsEnabled
		{
			get { return this.IsEnabledField; }
			set { this.IsEnabledField = value; this.IsEnabledSpecified = true; }
		}
		[XmlElement("netmask")]
		public String Netmask
		{
			get { return this.NetmaskField; }
			set { this.NetmaskField = value; }
		}
		[XmlElement("node")]
		public String Node
		{
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}
		[XmlElement("prefix-length")]
		public Nullable<Int32> PrefixLength
		{
			get { return this.PrefixLengthField; }
			set { this.PrefixLengthField = value; this.PrefixLengthSpecified = true; }
		}

	} // ServiceProcessorNetworkModify

	/// <summary>
	/// cDotTypedefs/service-processor-network-modify-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public class ServiceProcessorNetworkModifyResult : ApiResult
	{
	} // ServiceProcessorNetworkModifyResult
} // GaldaLor.Filer.Cluster.ServiceProcessor
