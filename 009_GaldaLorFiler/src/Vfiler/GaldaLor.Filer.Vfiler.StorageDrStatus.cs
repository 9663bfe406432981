/*
 * Holds a status text and a storage path, mapped from the status and storage-path children of a
 * storage-dr-status element. The two strings are independent, and either stays null when its
 * element is absent.
 */
namespace GaldaLor.Filer.Vfiler {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRoot("storage-dr-status")]
    public partial class StorageDrStatus : GaldaLor.NaSerializable {
        private string StatusField;
        private string StoragePathField;
        
        
        /// <summary>
        /// The status text is stored verbatim; nothing maps it to a fixed set of values.
        /// </summary>
        [System.Xml.Serialization.XmlElement("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("storage-path")]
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
