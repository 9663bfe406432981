namespace GaldaLor.Filer.Software {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the npm-meta-elem-info element, which extends NaSerialziable.
    /// </summary>
    [XmlRoot("npm-meta-elem-info")]
    public partial class NpmMetaElemInfo : NaSerializable {
        private String NpmMetaNameField;
        private String NpmMetaValueField;

        /// <summary>
        /// Initializes a new instance of the NpmMetaElemInfo class.
        /// </summary>
        public NpmMetaElemInfo() {
        }

        /// <summary>
        /// Gets or sets the npm-meta-name value for this npm-meta-elem-info.
        /// </summary>
        [XmlElement("npm-meta-name")]
        public String NpmMetaName {
            // Name and value are both plain strings. Nothing here ties a value's format to its
            // name.
            get { return NpmMetaNameField; }
            set { this.NpmMetaNameField = value; }
        }
        /// <summary>
        /// Gets or sets the npm-meta-value value for this npm-meta-elem-info.
        /// </summary>
        [XmlElement("npm-meta-value")]
        public String NpmMetaValue {
            // The value is kept as text even when it looks numeric.
            get { return NpmMetaValueField; }
            set { this.NpmMetaValueField = value; }
        }
    }
}
