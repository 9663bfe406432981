/*
 * Request for a shelf environment listing, narrowed by channel name, node name and shelf id. Its
 * reply holds a shelf-environ-channel-list of ShelfEnvironChannelInfo items.
 */
namespace GaldaLor.Filer.Cluster.Ses
{
    using global::System.Xml.Serialization;

    [XmlRoot("storage-shelf-environment-list-info")]
    public partial class StorageShelfEnvironmentListInfo: NaApi<StorageShelfEnvironmentListInfoResult>
    {
        /// <summary>
        /// XmlSerializer writes shelf-id only while this is true. The ShelfId setter sets it, so
        /// assigning null still marks the element as specified.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShelfIdSpecified;
        private int? shelfId;

        [XmlElement("channel-name")]
        public string ChannelName { get; set; }
        [XmlElement("node-name")]
        public string NodeName { get; set; }
        [XmlElement("shelf-id")]
        public int? ShelfId
        {
            get { return shelfId; }
            set { shelfId = value; ShelfIdSpecified = true; }
        }
    }

    [XmlRoot("results")]
    public class StorageShelfEnvironmentListInfoResult: ApiResult
    {
        [XmlArray("shelf-environ-channel-list")]
        [XmlArrayItem("shelf-environ-channel-info")]
        public ShelfEnvironChannelInfo[] ShelfEnvironChannelList { get; set; }
    }
}
