namespace GaldaLor.Filer.Ses {
    
    /// <summary>
    /// List information about all the shelves on the storage
    /// system and its disks connected to a particular adpater
    /// and associated port list for each shelf.
    /// 
    /// </summary>
    /// <param name="ChannelName">
    /// Adapter name.
    /// 
    /// </param>
    /// <param name="ShelfId">
    /// Shelf id.
    /// 
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-shelf-bay-list-info")]
    public partial class StorageShelfBayListInfo : global::GaldaLor.NaApi<global::GaldaLor.Filer.Ses.StorageShelfBayListInfoResult> {
        private string ChannelNameField;
        private int? ShelfIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShelfIdSpecified;
        /// <summary>
        /// Adapter name, in the same form as ShelfBayListInfo.ChannelName.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("channel-name")]
        public string ChannelName {
            get {
                return this.ChannelNameField;
            }
            set {
                this.ChannelNameField = value;
            }
        }
        
        /// <summary>
        /// Assigning this raises ShelfIdSpecified, even for null. The flag is never cleared here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("shelf-id")]
        public int? ShelfId {
            get {
                return this.ShelfIdField;
            }
            set {
                this.ShelfIdField = value;
                this.ShelfIdSpecified = true;
            }
        }
    }
}
