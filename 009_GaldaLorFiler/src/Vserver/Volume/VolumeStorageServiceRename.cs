/*
 * Request for volume-storage-service-rename with three string parameters: the volume, the
 * storage-service value and the new-storage-service value. Each is written only when non-null.
 * Nothing here checks that any of them is set or that the two storage-service strings differ. The
 * reply deserializes into VolumeStorageServiceRenameResult.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Volume {
    [XmlRoot("volume-storage-service-rename")]
    public partial class VolumeStorageServiceRename : NaApi<VolumeStorageServiceRenameResult> {
        private string NewStorageServiceField;
        private string StorageServiceField;
        private string VolumeField;
        [XmlElement("new-storage-service")]
        public string NewStorageService {
            get {
                return this.NewStorageServiceField;
            }
            set {
                this.NewStorageServiceField = value;
            }
        }

        [XmlElement("storage-service")]
        public string StorageService {
            get {
                return this.StorageServiceField;
            }
            set {
                this.StorageServiceField = value;
            }
        }

        [XmlElement("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
}
