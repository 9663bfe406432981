using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vmservices
{
	[XmlRoot("vmservices-vsphere-credential-check")]
	public partial class VmservicesVsphereCredentialCheck : NaApi<VmservicesVsphereCredentialCheckResult>
	{
		private string NodeField;
		/// <summary>
		/// Node name. Optional in a single node cluster.
		/// </summary>
		[XmlElement(@"node")]
		public string Node
		{
			// May stay null only on a single node cluster; otherwise name the node to check.
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}
	}
}
