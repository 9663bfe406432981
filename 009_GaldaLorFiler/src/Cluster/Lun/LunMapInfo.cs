using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Lun
{
	/// <summary>
	/// LUN map info.
	/// </summary>
	[XmlRoot("lun-map-info")]
	public partial class LunMapInfo : NaSerializable
	{
		private string InitiatorGroupField;
		private string InitiatorGroupUuidField;
		private global::System.Nullable<int> LunIdField;
		private string LunUuidField;
		private string NodeField;
		private string PathField;
		private string[] ReportingNodesField;
		private string VserverField;
		/// <summary>
		/// The initiator group name provided.
		/// </summary>
		[XmlElement("initiator-group")]
		public string InitiatorGroup
		{
			// InitiatorGroup gives the name and InitiatorGroupUuid the identifier of the same
			// group.
			get { return this.InitiatorGroupField;}
			set { this.InitiatorGroupField = value; }
		}
		
		/// <summary>
		/// The initiator group UUID.
		/// </summary>
		[XmlElement("initiator-group-uuid")]
		public string InitiatorGroupUuid
		{
			get { return this.InitiatorGroupUuidField;}
			set { this.InitiatorGroupUuidField = value; }
		}
		
		/// <summary>
		/// The LUN ID assigned for the LUN map.
		/// </summary>
		[XmlElement("lun-id")]
		public global::System.Nullable<int> LunId
		{
			// Held as an int. This is the ID of this mapping, so the same LUN can show different
			// IDs in different groups.
			get { return this.LunIdField;}
			set { this.LunIdField = value; }
		}
		
		/// <summary>
		/// The LUN UUID.
		/// </summary>
		[XmlElement("lun-uuid")]
		public string LunUuid
		{
			get { return this.LunUuidField;}
			set { this.LunUuidField = value; }
		}
		
		/// <summary>
		/// Name of the node hosting the LUN specified.
		/// </summary>
		[XmlElement("node")]
		public string Node
		{
			// The node hosting the LUN. Any extra nodes that should also report it go in
			// ReportingNodes.
			get { return this.NodeField;}
			set { this.NodeField = value; }
		}
		
		/// <summary>
		/// The path to the LUN.
		/// </summary>
		[XmlElement("path")]
		public string Path
		{
			get { return this.PathField;}
			set { this.PathField = value; }
		}
		
		/// <summary>
		/// An array of node names that should also report the LUN.
		/// </summary>
		[XmlArray("reporting-nodes")]
		[XmlArrayItem("node-name")]
		public string[] ReportingNodes
		{
			// Each name becomes a node-name child of reporting-nodes. A null array omits the
			// wrapper.
			get { return this.ReportingNodesField;}
			set { this.ReportingNodesField = value; }
		}
		
		/// <summary>
		/// Vserver hosting the lun.
		/// </summary>
		[XmlElement("vserver")]
		public string Vserver
		{
			get { return this.VserverField;}
			set { this.VserverField = value; }
		}
	}
}
