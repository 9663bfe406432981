/*
 * Reply holding a load-info wrapper whose storage-initiator-load-info items are read into the
 * LoadInfo array.
 */
namespace GaldaLor.Filer.StorageInitiator {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("results")]
    public class StorageInitiatorGetLoadResult : ApiResult {
        [XmlArray("load-info")]
        [XmlArrayItem("storage-initiator-load-info")]
        public StorageInitiatorLoadInfo[] LoadInfo { get; set; }
    }
}
