using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageAdapter
{
	////
	// Used with uses, this iter-payload contains the list of adapter-name elements
	// present in the system.
	[XmlRoot("adapter-name-elem")]
	public partial class AdapterNameElem
		: GaldaLor.NaSerializable
	{
		private string AdapterNameField;
		private string NodeNameField;
		[XmlElement("adapter-name")]
		public string AdapterName {
			// Required, unlike NodeName; it identifies the adapter on its node.
			get { return this.AdapterNameField; }
			set { this.AdapterNameField = value; }
		}
		
		////
		// This is an optional element.

		[XmlElement("node-name")]
		public string NodeName {
			get { return this.NodeNameField; }
			set { this.NodeNameField = value; }
		}
	}
}
