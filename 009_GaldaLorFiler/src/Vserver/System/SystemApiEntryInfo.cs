/*
 * Maps a system-api-entry-info element: an entry name and the SystemApiElementInfo records nested
 * under api-elements.
 */
namespace GaldaLor.Filer.Vserver.System {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("system-api-entry-info")]
    public class SystemApiEntryInfo : NaSerializable {
        private string nameField;
        
        private SystemApiElementInfo[] apiElementsField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <summary>
        /// Each &lt;system-api-element-info&gt; inside &lt;api-elements&gt; becomes one array
        /// entry. When the wrapper is absent on read, the array stays null, and a null array writes
        /// no wrapper.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("api-elements")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("system-api-element-info")]
        public SystemApiElementInfo[] ApiElements {
            get {
                return this.apiElementsField;
            }
            set {
                this.apiElementsField = value;
            }
        }
    }
}
