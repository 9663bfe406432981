/*
 * Rename request giving the current array-name and the new-name. Either one left null is omitted
 * from the XML.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Cluster.StorageArray;

namespace GaldaLor.Filer.Cluster.StorageArray {
	[XmlRoot("storage-array-rename")]
	public class StorageArrayRename : NaApi<StorageArrayRenameResult> {
		[XmlElement("array-name")]
		public string ArrayName { get; set; }
		[XmlElement("new-name")]
		public string NewName { get; set; }
	}
}
