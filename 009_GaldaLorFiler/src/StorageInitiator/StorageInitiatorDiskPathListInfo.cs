/*
 * Request body for storage-initiator-disk-path-list-info that sends one disk-name string; its type
 * argument binds it to StorageInitiatorDiskPathListInfoResult.
 */
namespace GaldaLor.Filer.StorageInitiator {
    using global::System.Xml.Serialization;
    using GaldaLor;
    using GaldaLor.Filer.StorageInitiator;
    
    [XmlRoot("storage-initiator-disk-path-list-info")]
    public class StorageInitiatorDiskPathListInfo : NaApi<StorageInitiatorDiskPathListInfoResult> {
        [XmlElement("disk-name")]
        public string DiskName { get; set; }
    }
}
