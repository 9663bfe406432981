namespace GaldaLor.Filer.Vfiler {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRoot("storage-dr-status")]
    public partial class StorageDrStatus : GaldaLor.NaSerializable {
        private string StatusField;
        private string StoragePathField;
        
        
        /// <summary>
        /// Status and StoragePath are both free strings. Nothing here ties a status value to a
        /// fixed set.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElement("storage-path")]
        public string StoragePath {
            get {
                return this.StoragePathField;
            }
            set {
                this.StoragePathField = value;
            }
        }
    }
    
}
