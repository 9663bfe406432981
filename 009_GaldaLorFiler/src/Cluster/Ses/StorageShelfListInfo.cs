using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Ses {
    /// <summary>
    /// Input parameters for StorageShelfListInfo.
    /// </summary>
    [XmlRoot("storage-shelf-list-info")]
    public class StorageShelfListInfo : NaApi<StorageShelfListInfoResult> {
        /// <summary>
        /// The name of the channel to which the target disks are connected. If not supplied, all storage shelves connected to
        ///  all channels of the node are returned.
        /// </summary>
        [XmlElement("channel-name")]
        public string ChannelName { get; set; }

        /// <summary>
        /// The name of the node whose storage shelves are being listed. This is a required parameter.
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName { get; set; }

        /// <summary>
        /// The unique number used to identify a specific shelf whose information is being requested.  If not supplied,
        ///  all the storage shelves connected are returned.
        /// </summary>
        [XmlElement("shelf-id")]
        public int? ShelfId { get { return _shelfId; } set { _shelfId = value; _shelfIdSpecified = true; } }
        /// <summary>
        /// Leave it null, with its flag unset, when no shelf filter is wanted. Omitting it returns
        /// every connected shelf.
        /// </summary>
        private int? _shelfId;
        /// <summary>
        /// Becomes true on any assignment, so setting ShelfId back to null still leaves it marked
        /// as assigned. Build a new request to drop the filter.
        /// </summary>
        private bool _shelfIdSpecified;
    }

    /// <summary>
    /// Output results of StorageShelfListInfo.
    /// </summary>
    [XmlRoot("results")]
    public class StorageShelfListInfoResult : ApiResult {
        /// <summary>
        /// List of the status information about the ES3 shelves. The status information consists of two parts: status for the
        ///  SES shelf (path status) and status for the I/O modules (module status).
        /// </summary>
        [XmlArray("shelf-list"), XmlArrayItem("shelf-info")]
        public ShelfInfo[] ShelfList { get; set; }
    }
}
