using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
	////
	// Get the acp connection between a cluster-node and a shelf modules.
	//
	[XmlRoot("storage-shelf-acp-get")]
	public partial class StorageShelfAcpGet
		: NaApi<GaldaLor.Filer.Cluster.StorageShelf.StorageShelfAcpGetResult>
	{
		private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfAcpConnection DesiredAttributesField;
		private string NodeNameField;
		////
		// Attributes of the connection between a cluster-node and a shelf.
		//
		// This is an optional element.

		[XmlElement("desired-attributes")]
		public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfAcpConnection DesiredAttributes {
			// This is the same StorageShelfAcpConnection type that the result returns in
			// Attributes. Here it chooses which fields come back.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		
		////
		// Name of the cluster nodemgmt IP Interface.

		[XmlElement("node-name")]
		public string NodeName {
			// Required; this names the cluster node whose ACP connection is read.
			get { return this.NodeNameField; }
			set { this.NodeNameField = value; }
		}
	}
	
	////
	// The ZAPI response for StorageShelfAcpGet.
	[XmlRoot("results")]
	public partial class StorageShelfAcpGetResult : GaldaLor.ApiResult {
		private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfAcpConnection AttributesField;

		////
		// Attributes of the connection between a cluster-node and a shelf.
		//
		// This is an optional element.

		[XmlElement("attributes")]
		public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfAcpConnection Attributes {
			get { return this.AttributesField; }
			// Holds the connection for the node named in the request.
			set { this.AttributesField = value; }
		}
	}
}
