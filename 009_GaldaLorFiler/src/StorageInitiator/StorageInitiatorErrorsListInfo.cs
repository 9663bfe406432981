/*
 * Request that names an array and a disk. Its result holds a list of storage error entries read
 * from the results element.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageInitiator
{
    [XmlRoot("storage-initiator-errors-list-info")]
    public class StorageInitiatorErrorsListInfo : NaApi<StorageInitiatorErrorsListInfoResult>
    {
        [XmlElement("array-name")]
        public string ArrayName { get; set; }
        [XmlElement("disk-name")]
        public string DiskName { get; set; }
    }

    [XmlRoot("results")]
    public class StorageInitiatorErrorsListInfoResult : ApiResult
    {
        /// <summary>
        /// Items arrive as errors wrapping storage-error-info children. If the wrapper is missing,
        /// this array stays null.
        /// </summary>
        [XmlArray("errors")]
        [XmlArrayItem("storage-error-info")]
        public StorageErrorInfo[] Errors { get; set; }
    }
}
