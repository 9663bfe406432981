/*
 * Request body for storage-initiator-get-load carrying one port string, paired with
 * StorageInitiatorGetLoadResult through its type argument.
 */
namespace GaldaLor.Filer.StorageInitiator {
    using global::System.Xml.Serialization;
    using GaldaLor;
    using GaldaLor.Filer.StorageInitiator;
    
    [XmlRoot("storage-initiator-get-load")]
    public class StorageInitiatorGetLoad : NaApi<StorageInitiatorGetLoadResult> {
        [XmlElement("port")]
        public string Port { get; set; }
    }
}
