namespace GaldaLor.Filer.Ses {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the shelf-environ-channel-address-map element, which extends NaSerialziable.
    /// </summary>
    [XmlRoot("shelf-environ-channel-address-map")]
    public partial class ShelfEnvironChannelAddressMap : NaSerializable {
        private String AddressMapField;
        private Nullable<Int32> ShelfIdField;

        /// <summary>
        /// Initializes a new instance of the ShelfEnvironChannelAddressMap class.
        /// </summary>
        public ShelfEnvironChannelAddressMap() {
        }

        /// <summary>
        /// Gets or sets the address-map value for this shelf-environ-channel-address-map.
        /// </summary>
        [XmlElement("address-map")]
        public String AddressMap {
            // The address map is kept as one string, not a structure.
            get { return AddressMapField; }
            set { this.AddressMapField = value; }
        }
        /// <summary>
        /// Gets or sets the shelf-id value for this shelf-environ-channel-address-map.
        /// </summary>
        [XmlElement("shelf-id")]
        public Nullable<Int32> ShelfId {
            // Unlike storage-shelf-list-info, this shelf-id sets no Specified flag. A value
            // outside the Int32 range fails on read.
            get { return ShelfIdField; }
            set { this.ShelfIdField = value; }
        }
    }
}
