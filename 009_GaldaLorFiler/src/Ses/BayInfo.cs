namespace GaldaLor.Filer.Ses {
    
    /// <summary>
    /// a shelf-bay within a shelf. For each element of
    /// shelf-bay type, there must be exactly one lun/bay
    /// pair specifying the disk in the shelf bay.
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("bay-info")]
    public partial class BayInfo : global::GaldaLor.NaSerializable {
        private int? LunField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunSpecified;
        private int? ShelfBayField;
        /// <summary>
        /// Each bay-info is meant to hold exactly one lun and shelf-bay pair. Assigning Lun raises
        /// LunSpecified, even for null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("lun")]
        public int? Lun {
            get {
                return this.LunField;
            }
            set {
                this.LunField = value;
                this.LunSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("shelf-bay")]
        public int? ShelfBay {
            get {
                return this.ShelfBayField;
            }
            set {
                this.ShelfBayField = value;
            }
        }
    }
}
