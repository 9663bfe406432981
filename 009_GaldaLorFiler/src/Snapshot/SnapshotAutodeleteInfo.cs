namespace GaldaLor.Filer.Snapshot {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the snapshot-autodelete-info element, which extends NaSerialziable.
    /// </summary>
    [XmlRoot("snapshot-autodelete-info")]
    public partial class SnapshotAutodeleteInfo : NaSerializable {
        private String OptionNameField;
        private String OptionValueField;

        /// <summary>
        /// Initializes a new instance of the SnapshotAutodeleteInfo class.
        /// </summary>
        public SnapshotAutodeleteInfo() {
        }

        /// <summary>
        /// Gets or sets the option-name value for this snapshot-autodelete-info.
        /// </summary>
        [XmlElement("option-name")]
        public String OptionName {
            // Name and value are plain strings. Nothing here ties a value's format to its name.
            get { return OptionNameField; }
            set { this.OptionNameField = value; }
        }
        /// <summary>
        /// Gets or sets the option-value value for this snapshot-autodelete-info.
        /// </summary>
        [XmlElement("option-value")]
        public String OptionValue {
            // The value is text even when it looks numeric.
            get { return OptionValueField; }
            set { this.OptionValueField = value; }
        }
    }
}
