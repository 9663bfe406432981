/*
 * Request for the errors on an array or disk, named by two strings. Its reply holds an errors
 * wrapper of storage-error-info items, and that array stays null if the wrapper is missing.
 */
namespace GaldaLor.Filer.Cluster.StorageInitiator
{
    using global::System.Xml.Serialization;

    [XmlRoot("storage-initiator-errors-list-info")]
    public class StorageInitiatorErrorsListInfo: NaApi<StorageInitiatorErrorsListInfoResult>
    {
        [XmlElement("array-name")]
        public string ArrayName { get; set; }
        [XmlElement("disk-name")]
        public string DiskName { get; set; }
    }

    [XmlRoot("results")]
    public class StorageInitiatorErrorsListInfoResult: ApiResult
    {
        [XmlArray("errors")]
        [XmlArrayItem("storage-error-info")]
        public StorageErrorInfo[] Errors { get; set; }
    }
}
