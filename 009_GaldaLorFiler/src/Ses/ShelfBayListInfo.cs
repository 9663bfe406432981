/*
 * Holds one shelf's entry in a shelf-bay listing, read and written by XmlSerializer as a
 * shelf-bay-list-info element. The scalar shelf fields map to single elements. The ports map to a
 * port-list wrapper whose shelf-bay-port-info children each become a ShelfBayPortInfo. Every
 * property passes straight through to its backing field with no validation, so values stay exactly
 * as they appeared in the XML.
 */
namespace GaldaLor.Filer.Ses {
    
    /// <summary>
    /// This element contains shelf-bay information
    /// per shelf.
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("shelf-bay-list-info")]
    public partial class ShelfBayListInfo : global::GaldaLor.NaSerializable {
        private string ChannelNameField;
        private string ModuleField;
        /// <summary>
        /// Null when no port-list element is present. A wrapper holding three shelf-bay-port-info
        /// children yields a three-element array in document order.
        /// </summary>
        private ShelfBayPortInfo[] PortListField;
        /// <summary>
        /// Nullable, so a missing shelf-id element leaves null rather than 0. No ShelfIdSpecified
        /// member is declared in this class, so XmlSerializer has no Specified flag to consult for
        /// this element.
        /// </summary>
        private int? ShelfIdField;
        private string ShelfNameField;
        /// <summary>
        /// State, type and uid are kept as raw text, so deserialization enforces no fixed set of
        /// values.
        /// </summary>
        private string ShelfStateField;
        private string ShelfTypeField;
        private string ShelfUidField;
        /// <summary>
        /// Name of the FC-AL adapter or dual channel HBA.
        /// channel-name is formatted as "data-link,shelf_adapter"
        /// where data-link is /dev/dalxa or /dev/msax, x is
        /// the unit number and shelf_adapter is the logical
        /// "0a" hardware name of the shelf adapter or
        /// dual channel HBA.
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("channel-name")]
        public string ChannelName {
            get {
                return this.ChannelNameField;
            }
            set {
                // The value is stored as given; nothing here splits it on the comma or checks the
                // documented format.
                this.ChannelNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("module")]
        public string Module {
            get {
                return this.ModuleField;
            }
            set {
                this.ModuleField = value;
            }
        }
        
        /// <summary>
        /// Written as a port-list element with one shelf-bay-port-info child per array entry; a
        /// null array writes no wrapper at all.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("port-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("shelf-bay-port-info")]
        public ShelfBayPortInfo[] PortList {
            get {
                return this.PortListField;
            }
            set {
                this.PortListField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("shelf-id")]
        public int? ShelfId {
            get {
                return this.ShelfIdField;
            }
            set {
                this.ShelfIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("shelf-name")]
        public string ShelfName {
            get {
                return this.ShelfNameField;
            }
            set {
                this.ShelfNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("shelf-state")]
        public string ShelfState {
            get {
                return this.ShelfStateField;
            }
            set {
                this.ShelfStateField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("shelf-type")]
        public string ShelfType {
            get {
                return this.ShelfTypeField;
            }
            set {
                this.ShelfTypeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("shelf-uid")]
        public string ShelfUid {
            get {
                return this.ShelfUidField;
            }
            set {
                this.ShelfUidField = value;
            }
        }
    }
}
