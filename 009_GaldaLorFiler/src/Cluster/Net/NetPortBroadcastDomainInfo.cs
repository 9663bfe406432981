using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net
{
	/// <summary>
	/// Information about a broadcast domain.
	/// </summary>
	[XmlRoot("net-port-broadcast-domain-info")]
	public partial class NetPortBroadcastDomainInfo : NaSerializable
	{
		private string BroadcastDomainField;
		private string[] FailoverGroupsField;
		private string IpspaceField;
		private global::System.Nullable<long> MtuField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MtuSpecified;
		private string PortUpdateStatusCombinedField;
		private PortInfo[] PortsField;
		private string[] SubnetNamesField;
		/// <summary>
		/// Name of the broadcast domain. A broadcast domain contains a
		/// group of physical network ports and virtual network ports that
		/// are in the same layer-2 broadcast domain.
		/// </summary>
		[XmlElement("broadcast-domain")]
		public string BroadcastDomain
		{
			// Ports, subnets and failover groups below all belong to this one layer-2 domain.
			get { return this.BroadcastDomainField;}
			set { this.BroadcastDomainField = value; }
		}
		
		/// <summary>
		/// List of failover groups associated with broadcast domain.
		/// </summary>
		[XmlArray("failover-groups")]
		[XmlArrayItem("failover-group")]
		public string[] FailoverGroups
		{
			// Each name becomes a failover-group child of failover-groups. A null array omits the
			// wrapper element.
			get { return this.FailoverGroupsField;}
			set { this.FailoverGroupsField = value; }
		}
		
		/// <summary>
		/// IPspace of the broadcast domain.
		/// </summary>
		[XmlElement("ipspace")]
		public string Ipspace
		{
			get { return this.IpspaceField;}
			set { this.IpspaceField = value; }
		}
		
		/// <summary>
		/// Maximum transmission unit (MTU) of the broadcast domain.
		/// </summary>
		[XmlElement("mtu")]
		public global::System.Nullable<long> Mtu
		{
			get { return this.MtuField;}
			// Any assignment, null included, sets MtuSpecified. Nothing in this class clears the
			// flag again.
			set { this.MtuField = value;
				  this.MtuSpecified = true;}
		}
		
		/// <summary>
		/// Combined port update status for all ports of broadcast domain,
		/// status of all ports should be "complete" for combined status to
		/// be "complete", all other possible returned values mean that one
		/// or more ports had error status code returned in
		/// "port-update-error-status-codes".
		/// 
		/// Possible values:
		/// <ul>
		/// <li> "complete" - Update the broadcast domain is successful on
		/// all ports.</li>
		/// <li> "ipspace-mismatch" - Unable to update the broadcast domain
		/// as Destination ipspace does not match source ipspace for
		/// ports.</li>
		/// <li> "access-error" - Unable to determine update status on some
		/// of the ports.</li>
		/// <li> "mixed-status" - Status varies between ports.</li>
		/// </ul>
		/// </summary>
		[XmlElement("port-update-status-combined")]
		public string PortUpdateStatusCombined
		{
			// Only "complete" means every port was updated. Any other value means at least one
			// port reported an error, so inspect the per-port error codes.
			get { return this.PortUpdateStatusCombinedField;}
			set { this.PortUpdateStatusCombinedField = value; }
		}
		
		/// <summary>
		/// List of port that are part of broadcast domain.
		/// </summary>
		[XmlArray("ports")]
		[XmlArrayItem("port-info")]
		public PortInfo[] Ports
		{
			// Each entry becomes a port-info child of ports. Null when the domain lists no ports.
			get { return this.PortsField;}
			set { this.PortsField = value; }
		}
		
		/// <summary>
		/// List of subnets that are contained in the same broadcast domain.
		/// </summary>
		[XmlArray("subnet-names")]
		[XmlArrayItem("subnet-name")]
		public string[] SubnetNames
		{
			// Names only; look up each subnet separately for its details.
			get { return this.SubnetNamesField;}
			set { this.SubnetNamesField = value; }
		}
	}
}
