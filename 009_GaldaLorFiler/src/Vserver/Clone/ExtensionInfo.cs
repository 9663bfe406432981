/*
 * Wraps a single extensions string for XML under the extension-info root, stored and returned as
 * given; a null value leaves the element out when serialized.
 */
namespace GaldaLor.Filer.Vserver.Clone {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("extension-info")]
    public class ExtensionInfo : NaSerializable {
        
        private string extensionsField;
        
        public ExtensionInfo() {
        }
        
        [XmlElement("extensions")]
        public string Extensions {
            get {
                return this.extensionsField;
            }
            set {
                this.extensionsField = value;
            }
        }
    }
}
