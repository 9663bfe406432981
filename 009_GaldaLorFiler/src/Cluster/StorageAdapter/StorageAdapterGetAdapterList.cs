using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageAdapter
{
	////
	// Returns the list of adapter-names of adapters installed
	// on the node.
	//
	[XmlRoot("storage-adapter-get-adapter-list")]
	public partial class StorageAdapterGetAdapterList
		: NaApi<GaldaLor.Filer.Cluster.StorageAdapter.StorageAdapterGetAdapterListResult>
	{
		private string NodeNameField;
		////
		// Name of the node.

		[XmlElement("node-name")]
		public string NodeName {
			get { return this.NodeNameField; }
			// Required; adapters are listed for this node only.
			set { this.NodeNameField = value; }
		}
	}
	
	////
	// The ZAPI response for StorageAdapterGetAdapterList.
	[XmlRoot("results")]
	public partial class StorageAdapterGetAdapterListResult : GaldaLor.ApiResult {
		private GaldaLor.Filer.Cluster.StorageAdapter.AdapterNameElem[] AdapterListField;

		/// <summary>
		/// Each adapter-name-elem item becomes one AdapterNameElem, whose NodeName may be absent.
		/// </summary>
		[XmlArray("adapter-list"), XmlArrayItem("adapter-name-elem")]
		public GaldaLor.Filer.Cluster.StorageAdapter.AdapterNameElem[] AdapterList {
			get { return this.AdapterListField; }
			set { this.AdapterListField = value; }
		}

	}
}
