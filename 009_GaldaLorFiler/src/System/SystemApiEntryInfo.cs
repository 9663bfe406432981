namespace GaldaLor.Filer.System {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the system-api-entry-info element, which extends NaSerialziable.
    /// </summary>
    [XmlRoot("system-api-entry-info")]
    public partial class SystemApiEntryInfo : NaSerializable {
        private SystemApiElementInfo[] ApiElementsField;
        private String NameField;

        /// <summary>
        /// Initializes a new instance of the SystemApiEntryInfo class.
        /// </summary>
        public SystemApiEntryInfo() {
        }

        /// <summary>
        /// Gets or sets the api-elements value for this system-api-entry-info.
        /// </summary>
        [XmlArray("api-elements")]
        [XmlArrayItem("system-api-element-info")]
        public SystemApiElementInfo[] ApiElements {
            // Each entry is written as a system-api-element-info element inside api-elements. A
            // null array omits the wrapper, while an empty one writes it with no children.
            get { return ApiElementsField; }
            set { this.ApiElementsField = value; }
        }
        /// <summary>
        /// Gets or sets the name value for this system-api-entry-info.
        /// </summary>
        [XmlElement("name")]
        public String Name {
            get { return NameField; }
            set { this.NameField = value; }
        }
    }
}
