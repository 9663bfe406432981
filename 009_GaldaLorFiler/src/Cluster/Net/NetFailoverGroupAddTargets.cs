/*
 * Request object for net-failover-group-add-targets: the failover group and vserver names plus the
 * list of ports to add, all as plain strings.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Net
{
	[XmlRoot("net-failover-group-add-targets")]
	public partial class NetFailoverGroupAddTargets : NaApi<GaldaLor.Filer.Cluster.Net.NetFailoverGroupAddTargetsResult>
	{
		private string FailoverGroupField;
		/// <summary>
		/// Written as a targets wrapper with one net-qualified-port-name child per string, in array
		/// order. A null array leaves the wrapper out, and an empty array writes it with no
		/// children.
		/// </summary>
		private string[] TargetsField;
		private string VserverField;
		/// <summary>
		/// The FailoverGroup element.
		/// </summary>
		[XmlElement("failover-group")]
		public string FailoverGroup
		{
			get { return this.FailoverGroupField; }
			set { this.FailoverGroupField = value; }
		}
		/// <summary>
		/// The Targets element.
		/// </summary>
		[XmlArray("targets")]
		[XmlArrayItem("net-qualified-port-name")]
		public string[] Targets
		{
			get { return this.TargetsField; }
			set { this.TargetsField = value; }
		}
		/// <summary>
		/// The Vserver element.
		/// </summary>
		[XmlElement("vserver")]
		public string Vserver
		{
			get { return this.VserverField; }
			set { this.VserverField = value; }
		}
	}
}
