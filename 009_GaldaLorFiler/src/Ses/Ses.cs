/*
 * Shapes the storage-shelf-environment-list-info call for XML. The request carries a channel name
 * and an optional shelf id, and the reply reads a shelf-environ-channel-list wrapper into an array
 * of ShelfEnvironChannelInfo. SasSpecificInfo is a separate serializable element holding a serial
 * number, and neither the request nor the reply here refers to it.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Ses {
    using System = global::System;
    using global::System.Xml.Serialization;
    using global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("storage-shelf-environment-list-info")]
    public partial class StorageShelfEnvironmentListInfo : GaldaLor.NaApi<StorageShelfEnvironmentListInfoResult> {
        
        private string ChannelNameField;
        
        /// <summary>
        /// Nullable, so an unset shelf id stays distinct from shelf 0.
        /// </summary>
        private Nullable<int> ShelfIdField;
        
        /// <summary>
        /// Turned true by the ShelfId setter on every assignment, null included, and never turned
        /// back to false.
        /// </summary>
        private bool ShelfIdSpecified;

        [System.Xml.Serialization.XmlElementAttribute("channel-name")]
        public string ChannelName {
            get {
                return this.ChannelNameField;
            }
            set {
                this.ChannelNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("shelf-id")]
        public Nullable<int> ShelfId {
            get {
                return this.ShelfIdField;
            }
            set {
                this.ShelfIdField = value;
                this.ShelfIdSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageShelfEnvironmentListInfoResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Null when the reply has no shelf-environ-channel-list element, and a zero-length array
        /// when the wrapper is present but empty.
        /// </summary>
        private ShelfEnvironChannelInfo[] ShelfEnvironChannelListField;

        [System.Xml.Serialization.XmlArrayAttribute("shelf-environ-channel-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("shelf-environ-channel-info")]
        public ShelfEnvironChannelInfo[] ShelfEnvironChannelList {
            get {
                return this.ShelfEnvironChannelListField;
            }
            set {
                this.ShelfEnvironChannelListField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("sas-specific-info")]
    public partial class SasSpecificInfo : GaldaLor.NaSerializable {
        
        private string SerialNoField;

        [System.Xml.Serialization.XmlElementAttribute("serial-no")]
        public string SerialNo {
            get {
                return this.SerialNoField;
            }
            set {
                this.SerialNoField = value;
            }
        }
    }
}

#pragma warning restore 1591
