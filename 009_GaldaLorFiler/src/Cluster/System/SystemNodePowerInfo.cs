using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.System
{
	////
	// The node power information.
	[XmlRoot("system-node-power-info")]
	public partial class SystemNodePowerInfo
		: GaldaLor.NaSerializable
	{
		private string NodeField;
		private string StatusField;
		////
		// The node name.

		[XmlElement("node")]
		public string Node {
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}
		
		////
		// The power status of the node.

		[XmlElement("status")]
		public string Status {
			// Reported as free text. This type enforces no fixed set of status values.
			get { return this.StatusField; }
			set { this.StatusField = value; }
		}
	}
}
