/*
 * Models the storage-shelf-firmware-update request with two string inputs, module-type and shelf,
 * each left out of the XML while null. Its result type, StorageShelfFirmwareUpdateResult, maps to
 * a results root and adds nothing to ApiResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
	[XmlRoot("storage-shelf-firmware-update")]
    public partial class StorageShelfFirmwareUpdate: NaApi<StorageShelfFirmwareUpdateResult> {
        private string ModuleTypeField;
        private string ShelfField;
        [XmlElement("module-type")]
        public string ModuleType {
            get {
                return this.ModuleTypeField;
            }
            set {
                this.ModuleTypeField = value;
            }
        }
        
        [XmlElement("shelf")]
        public string Shelf {
            get {
                return this.ShelfField;
            }
            set {
                this.ShelfField = value;
            }
        }
    }

	[XmlRoot("results")]
    public partial class StorageShelfFirmwareUpdateResult : ApiResult {
    }
}
