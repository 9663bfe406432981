/*
 * Request for storage-shelf-update-fw carrying a channel-name and a shelf-id. Both are strings, so
 * any text is passed through as given with no numeric parsing. The response maps to an empty
 * ApiResult subclass.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ses
{
    [XmlRoot("storage-shelf-update-fw", Namespace = "")]
    public partial class StorageShelfUpdateFw : NaApi<StorageShelfUpdateFwResult>
    {
        private string ChannelNameField;
        private string ShelfIdField;
        [XmlElement("channel-name", Namespace = "")]
        public string ChannelName
        {
            get { return ChannelNameField; }
            set { ChannelNameField = value;  }
        }
        [XmlElement("shelf-id", Namespace = "")]
        public string ShelfId
        {
            get { return ShelfIdField; }
            set { ShelfIdField = value;  }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public class StorageShelfUpdateFwResult : ApiResult
    {
    }
}
