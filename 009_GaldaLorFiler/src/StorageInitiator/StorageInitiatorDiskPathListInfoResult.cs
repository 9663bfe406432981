/*
 * Reply that reads a disk-path-info wrapper, whose items are also named disk-path-info, into a
 * DiskPathInfo array.
 */
namespace GaldaLor.Filer.StorageInitiator {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("results")]
    public class StorageInitiatorDiskPathListInfoResult : ApiResult {
        [XmlArray("disk-path-info")]
        [XmlArrayItem("disk-path-info")]
        public DiskPathInfo[] DiskPathInfo { get; set; }
    }
}
