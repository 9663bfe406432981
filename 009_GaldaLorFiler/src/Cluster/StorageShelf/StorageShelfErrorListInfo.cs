using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
	////
	// Lists shelf errors for storage shelves.

	[XmlRoot("storage-shelf-error-list-info")]
	public partial class StorageShelfErrorListInfo
		: NaApi<GaldaLor.Filer.Cluster.StorageShelf.StorageShelfErrorListInfoResult>
	{
		private string ShelfNameField;
		////
		// Name of the shelf for which errors are to be shown.
		// If the shelf name is not provided, errors of all shelves
		// connected to node are shown.
		//
		// This is an optional element.

		[XmlElement("shelf-name")]
		public string ShelfName {
			// Despite the Info name, this class is a request, since it derives from NaApi. Null
			// leaves shelf-name out of the XML, which asks for every shelf on the node.
			get { return this.ShelfNameField; }
			set { this.ShelfNameField = value; }
		}
	}
	
	////
	// The ZAPI response for StorageShelfErrorListInfo.
	[XmlRoot("results")]
	public partial class StorageShelfErrorListInfoResult : GaldaLor.ApiResult {
		private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfErrorShowInfo[] ShelfErrorsField;

		/// <summary>
		/// Each error is read into a StorageShelfErrorShowInfo from a storage-shelf-error-show-info
		/// element.
		/// </summary>
		[XmlArray("shelf-errors"), XmlArrayItem("storage-shelf-error-show-info")]
		public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfErrorShowInfo[] ShelfErrors {
			get { return this.ShelfErrorsField; }
			set { this.ShelfErrorsField = value; }
		}
	}
}
