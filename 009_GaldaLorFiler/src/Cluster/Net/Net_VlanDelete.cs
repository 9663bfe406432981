using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net
{
	/// <summary>
	/// Deletes an existing VLAN. 
	/// 
	/// When an existing VLAN is deleted, if its failover policy was part of
	/// a failover group that contains only the VLAN, then that failover
	/// group is also removed from the configuration.
	/// </summary>
	[XmlRoot("net-vlan-delete")]
	public partial class NetVlanDelete : NaApi<NetVlanDeleteResult>
	{
		private VlanInfo VlanInfoField;
		/// <summary>
		/// VLAN to delete.
		/// </summary>
		[XmlElement("vlan-info")]
		public VlanInfo VlanInfo
		{
			// The whole VlanInfo is sent to identify the VLAN. A failover group that holds only
			// this VLAN is removed with it.
			get { return this.VlanInfoField;}
			set { this.VlanInfoField = value; }
		}
	}
	
	/// <summary>
	/// Result of the "net-vlan-delete" API.
	/// </summary>
	[XmlRoot("results")]
	public class NetVlanDeleteResult : ApiResult 
	{
	}
}
