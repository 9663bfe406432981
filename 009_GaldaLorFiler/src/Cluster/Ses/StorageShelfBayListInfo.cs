/*
 * Builds a <storage-shelf-bay-list-info> request naming a channel, a node and an optional shelf
 * number. Its NaApi base takes StorageShelfBayListInfoResult as the type argument.
 */
namespace GaldaLor.Filer.Cluster.Ses {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("storage-shelf-bay-list-info")]
    public partial class StorageShelfBayListInfo : GaldaLor.NaApi<StorageShelfBayListInfoResult> {
        /// <summary>
        /// Null channel or node strings are omitted from the request.
        /// </summary>
        private string ChannelNameField;
        private string NodeNameField;
        private global::System.Nullable<int> ShelfIdField;
        /// <summary>
        /// Starts false, so &lt;shelf-id&gt; is left out until ShelfId is assigned. ShelfId = 3
        /// raises it and writes &lt;shelf-id&gt;3&lt;/shelf-id&gt;.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShelfIdSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("channel-name")]
        public string ChannelName {
            get {
                return this.ChannelNameField;
            }
            set {
                this.ChannelNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
        
        /// <summary>
        /// An int, so shelf numbers beyond 2,147,483,647 cannot be held.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("shelf-id")]
        public System.Nullable<int> ShelfId {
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
