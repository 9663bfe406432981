namespace GaldaLor.Filer.Ses {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the storage-shelf-list-info element, which extends NaApi.
    /// </summary>
    [XmlRoot("storage-shelf-list-info")]
    public partial class StorageShelfListInfo : NaApi<StorageShelfListInfoResult> {
        private String ChannelNameField;
        private Nullable<Int32> ShelfIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShelfIdSpecified;

        /// <summary>
        /// Initializes a new instance of the StorageShelfListInfo class.
        /// </summary>
        public StorageShelfListInfo() {
        }

        /// <summary>
        /// Gets or sets the channel-name value for this storage-shelf-list-info.
        /// </summary>
        [XmlElement("channel-name")]
        public String ChannelName {
            get { return ChannelNameField; }
            set { this.ChannelNameField = value; }
        }
        /// <summary>
        /// Gets or sets the shelf-id value for this storage-shelf-list-info.
        /// </summary>
        [XmlElement("shelf-id")]
        public Nullable<Int32> ShelfId {
            // Int32. A shelf id above 2,147,483,647 fails to read.
            get { return ShelfIdField; }
            set {
                // Any assignment, including null, sets the Specified flag for shelf-id. The setter
                // never clears it.
                this.ShelfIdField = value;
                ShelfIdSpecified = true;
            }
        }
    }

    /// <summary>
    /// Represents the storage-shelf-list-info results element, which extends ApiResult.
    /// </summary>
    [XmlRoot("results")]
    public partial class StorageShelfListInfoResult : ApiResult {
        private ShelfInfo[] ShelfListField;

        /// <summary>
        /// Initializes a new instance of the StorageShelfListInfoResult class.
        /// </summary>
        public StorageShelfListInfoResult() {
        }

        /// <summary>
        /// Gets or sets the shelf-list value for this storage-shelf-list-info.
        /// </summary>
        [XmlArray("shelf-list")]
        [XmlArrayItem("shelf-info")]
        public ShelfInfo[] ShelfList {
            // The reply lists shelf-info items inside shelf-list. The array stays null when the
            // wrapper is absent.
            get { return ShelfListField; }
            set { this.ShelfListField = value; }
        }
    }
}
