/*
 * Maps a system-api-type-entry-info element holding a type name and the list of elements that make
 * up that type.
 */
using System.Xml;
using System.Xml.Serialization;

using GaldaLor.Filer;
using GaldaLor;


namespace GaldaLor.Filer.Vserver.System {
    [XmlRoot("system-api-type-entry-info")]
    public partial class SystemApiTypeEntryInfo : NaSerializable
    {
        private string NameField;
        /// <summary>
        /// Read from a type-elements wrapper with one system-api-element-info child per entry; when
        /// the wrapper is missing the array stays null.
        /// </summary>
        private SystemApiElementInfo[] TypeElementsField;
        /// <summary>
        /// Name of the API type entry
        /// </summary>
        [XmlElement("name")]
        
        
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// The elements that make this API type
        /// </summary>
        [XmlArrayItem("system-api-element-info")]
        [XmlArray("type-elements")]
        
        
        public SystemApiElementInfo[] TypeElements {
            get {
                return this.TypeElementsField;
            }
            set {
                this.TypeElementsField = value;
            }
        }
    }
}
