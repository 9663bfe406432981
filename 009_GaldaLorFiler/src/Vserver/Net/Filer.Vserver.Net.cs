namespace GaldaLor.Filer.Vserver.Net
{
	using System = global::System;
	[System.Xml.Serialization.XmlRoot("net-ndp-neighbor-destroy")]
	public partial class NetNdpNeighborDestroy : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Net.NetNdpNeighborDestroyResult>
	{
		private string NeighborAddressField;
		///<summary>
		///              IP address for NDP Neighbor.
		///            </summary>
		[System.Xml.Serialization.XmlElement("neighbor-address")]
		public string NeighborAddress
		{
			// This is address text and is not parsed or validated on this side.
			get {
				return this.NeighborAddressField;
			}
			set {
				this.NeighborAddressField = value;
			}
		}
		
		public NetNdpNeighborDestroy()
		{
		}
	}
	
	/// <summary>
	/// Every result class here uses the same results root, so the root name alone cannot tell
	/// replies apart. The pairing comes from the request's NaApi type argument.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public class NetNdpNeighborDestroyResult : GaldaLor.ApiResult
	{
		/// <summary>
		/// This class has no members, because a successful destroy returns nothing beyond what
		/// ApiResult holds.
		/// </summary>
		public NetNdpNeighborDestroyResult()
		{
		}
	}
	
	[System.Xml.Serialization.XmlRoot("net-firewall-policy-info")]
	public partial class NetFirewallPolicyInfo : GaldaLor.NaSerializable
	{
		private string[] AllowListField;
		private string IpspaceField;
		private string PolicyField;
		private string ServiceField;
		private string VserverField;
		///<summary>
		///              List of IP Address and Netmask that are allowed
		///            </summary>
		[System.Xml.Serialization.XmlArray("allow-list")]
		[System.Xml.Serialization.XmlArrayItem("ip-and-mask")]
		public string[] AllowList
		{
			// Array order is kept in the XML, with one ip-and-mask item per entry. A null array
			// omits allow-list entirely.
			get {
				return this.AllowListField;
			}
			set {
				this.AllowListField = value;
			}
		}
		
		///<summary>
		///              IPspace that applies to the policy.
		///            </summary>
		[System.Xml.Serialization.XmlElement("ipspace")]
		public string Ipspace
		{
			get {
				return this.IpspaceField;
			}
			set {
				this.IpspaceField = value;
			}
		}
		
		///<summary>
		///              Specifies the policy name.
		///            </summary>
		[System.Xml.Serialization.XmlElement("policy")]
		public string Policy
		{
			get {
				return this.PolicyField;
			}
			set {
				this.PolicyField = value;
			}
		}
		
		///<summary>
		///              Specifies the firewall name. Possible values include "all", "dns", "http",
		///              "ndmp", "ndmps", "net-bsd-rpc", "net-f-rpc", "net-s-rpc", "netddi", "nfs", "ntp", "rsh",
		///              "snmp", and "ssh".
		///            </summary>
		[System.Xml.Serialization.XmlElement("service")]
		public string Service
		{
			get {
				return this.ServiceField;
			}
			set {
				this.ServiceField = value;
			}
		}
		
		///<summary>
		///              Specifies the vserver name.
		///            </summary>
		[System.Xml.Serialization.XmlElement("vserver")]
		public string Vserver
		{
			get {
				return this.VserverField;
			}
			set {
				this.VserverField = value;
			}
		}
		
		public NetFirewallPolicyInfo()
		{
		}
	}
	
	[System.Xml.Serialization.XmlRoot("net-firewall-policy-get")]
	public partial class NetFirewallPolicyGet : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Net.NetFirewallPolicyGetResult>
	{
		private GaldaLor.Filer.Vserver.Net.NetFirewallPolicyInfo DesiredAttributesField;
		private string PolicyField;
		private string ServiceField;
		///<summary>
		///              Specify this element to request for a subset of information about
		///              a firewall policy.
		///            </summary>
		[System.Xml.Serialization.XmlElement("desired-attributes")]
		public GaldaLor.Filer.Vserver.Net.NetFirewallPolicyInfo DesiredAttributes
		{
			// This is a template of wanted fields. The NetFirewallPolicyInfo root name is ignored
			// when nested, so it is written as desired-attributes. When null, the element is
			// omitted.
			get {
				return this.DesiredAttributesField;
			}
			set {
				this.DesiredAttributesField = value;
			}
		}
		
		///<summary>
		///              Specifies the policy name.
		///            </summary>
		[System.Xml.Serialization.XmlElement("policy")]
		public string Policy
		{
			get {
				return this.PolicyField;
			}
			set {
				this.PolicyField = value;
			}
		}
		
		///<summary>
		///              Specifies the firewall service for which to retrieve policy
		///              information.
		///              Possible values include "all", "dns", "http", "ndmp", "ndmps", "net-bsd-rpc",
		///              "net-f-rpc", "net-s-rpc", "netddi", "nfs", "ntp", "rsh", "snmp", and "ssh".
		///            </summary>
		[System.Xml.Serialization.XmlElement("service")]
		public string Service
		{
			get {
				return this.ServiceField;
			}
			set {
				this.ServiceField = value;
			}
		}
		
		public NetFirewallPolicyGet()
		{
		}
	}
	
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NetFirewallPolicyGetResult : GaldaLor.ApiResult
	{
		private GaldaLor.Filer.Vserver.Net.NetFirewallPolicyInfo AttributesField;
		[global::System.Xml.Serialization.XmlElement("attributes")]
		public GaldaLor.Filer.Vserver.Net.NetFirewallPolicyInfo Attributes
		{
			// If DesiredAttributes asked for a subset, expect only those fields to be filled and
			// the rest to be null.
			get {
				return this.AttributesField;
			}
			set {
				this.AttributesField = value;
			}
		}
		
		public NetFirewallPolicyGetResult()
		{
		}
	}
	
	[System.Xml.Serialization.XmlRoot("net-arp-info")]
	public partial class NetArpInfo : GaldaLor.NaSerializable
	{
		private string IpSpaceField;
		private string MacAddressField;
		private string RemoteHostField;
		private string VserverField;
		///<summary>
		///              IPspace configured on this SVM.
		///            </summary>
		[System.Xml.Serialization.XmlElement("ip-space")]
		public string IpSpace
		{
			get {
				return this.IpSpaceField;
			}
			set {
				this.IpSpaceField = value;
			}
		}
		
		///<summary>
		///              MAC address associated with the specified IP address.
		///            </summary>
		[System.Xml.Serialization.XmlElement("mac-address")]
		public string MacAddress
		{
			get {
				return this.MacAddressField;
			}
			set {
				this.MacAddressField = value;
			}
		}
		
		///<summary>
		///              IP address the entry corresponds to in standard IPv4 and IPv6 forms.
		///            </summary>
		[System.Xml.Serialization.XmlElement("remote-host")]
		public string RemoteHost
		{
			get {
				return this.RemoteHostField;
			}
			set {
				this.RemoteHostField = value;
			}
		}
		
		///<summary>
		///              Vserver configured on this SVM.
		///            </summary>
		[System.Xml.Serialization.XmlElement("vserver")]
		public string Vserver
		{
			get {
				return this.VserverField;
			}
			set {
				this.VserverField = value;
			}
		}
		
		public NetArpInfo()
		{
		}
	}
}
