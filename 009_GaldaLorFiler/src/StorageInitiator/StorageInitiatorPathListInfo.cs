/*
 * Request with no parameters. Its result holds initiator path entries read from the results
 * element.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageInitiator
{
    /// <summary>
    /// Gets all attached initiator ports' path information.
    /// </summary>
    [XmlRoot("storage-initiator-path-list-info")]
    public class StorageInitiatorPathListInfo : NaApi<StorageInitiatorPathListInfoResult>
    {
    }

    [XmlRoot("results")]
    public class StorageInitiatorPathListInfoResult : ApiResult
    {
        /// <summary>
        /// Entries are nested as path-info holding storage-initiator-path-info items. Check for
        /// null, because a reply without the wrapper leaves this unset.
        /// </summary>
        [XmlArray("path-info")]
        [XmlArrayItem("storage-initiator-path-info")]
        public StorageInitiatorPathInfo[] PathInfo { get; set; }
    }
}
