using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net
{
	/// <summary>
	/// Adds the IP address ranges to a subnet. 
	/// 
	/// Both IPv4 and IPv6 subnets are supported.
	/// </summary>
	[XmlRoot("net-subnet-add-ranges")]
	public partial class NetSubnetAddRanges : NaApi<NetSubnetAddRangesResult>
	{
		private global::System.Nullable<bool> ForceUpdateLifAssociationsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceUpdateLifAssociationsSpecified;
		private string[] IpRangesField;
		private string IpspaceField;
		private string SubnetNameField;
		/// <summary>
		/// Forces the LIF association update even if the IP addresses
		/// specified in ip-ranges are already part of subnet.
		/// Default: false.
		/// </summary>
		[XmlElement("force-update-lif-associations")]
		public global::System.Nullable<bool> ForceUpdateLifAssociations
		{
			get { return this.ForceUpdateLifAssociationsField;}
			// Any assignment, null included, sets ForceUpdateLifAssociationsSpecified. Leave the
			// property untouched to get the server default of false.
			set { this.ForceUpdateLifAssociationsField = value;
				  this.ForceUpdateLifAssociationsSpecified = true;}
		}
		
		/// <summary>
		/// Each string becomes its own ip-range child of ip-ranges. Ranges already in the subnet
		/// need ForceUpdateLifAssociations before their LIF associations are updated.
		/// </summary>
		[XmlArray("ip-ranges")]
		[XmlArrayItem("ip-range")]
		public string[] IpRanges
		{
			get { return this.IpRangesField;}
			set { this.IpRangesField = value; }
		}
		
		/// <summary>
		/// IPspace of the subnet.
		/// </summary>
		[XmlElement("ipspace")]
		public string Ipspace
		{
			get { return this.IpspaceField;}
			set { this.IpspaceField = value; }
		}
		
		/// <summary>
		/// Name of the subnet.
		/// </summary>
		[XmlElement("subnet-name")]
		public string SubnetName
		{
			get { return this.SubnetNameField;}
			set { this.SubnetNameField = value; }
		}
	}
	
	/// <summary>
	/// Result of the "net-subnet-add-ranges" API.
	/// </summary>
	[XmlRoot("results")]
	public class NetSubnetAddRangesResult : ApiResult 
	{
	}
}
