/*
 * Sends storage-initiator-disk-path-list-info with a disk-name element, which is omitted while
 * DiskName is null, and pairs it with StorageInitiatorDiskPathListInfoResult through NaApi.
 */
namespace GaldaLor.Filer.Cluster.StorageInitiator {
    using global::System.Xml.Serialization;


    [XmlRoot("storage-initiator-disk-path-list-info")]
    public partial class StorageInitiatorDiskPathListInfo : NaApi<StorageInitiatorDiskPathListInfoResult> {
      private string DiskNameField;
      [XmlElement("disk-name")]
      public string DiskName {
          get{return  this.DiskNameField; }
          set{this.DiskNameField = value;  }
      }
    }
}
