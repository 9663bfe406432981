namespace GaldaLor.Filer.Snapmirror {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the snapmirror-connection-info element, which extends NaSerialziable.
    /// </summary>
    [XmlRoot("snapmirror-connection-info")]
    public partial class SnapmirrorConnectionInfo : NaSerializable {
        private AddressPair AddressPair1Field;
        private AddressPair AddressPair2Field;
        private String ModeField;
        private String NameField;
        private SnapmirrorError SnapmirrorErrorField;

        /// <summary>
        /// Initializes a new instance of the SnapmirrorConnectionInfo class.
        /// </summary>
        public SnapmirrorConnectionInfo() {
        }

        /// <summary>
        /// Gets or sets the address-pair1 value for this snapmirror-connection-info.
        /// </summary>
        [XmlElement("address-pair1")]
        public AddressPair AddressPair1 {
            // The two address pairs are independent nested records. Either one can be null, and a
            // null pair omits its element.
            get { return AddressPair1Field; }
            set { this.AddressPair1Field = value; }
        }
        /// <summary>
        /// Gets or sets the address-pair2 value for this snapmirror-connection-info.
        /// </summary>
        [XmlElement("address-pair2")]
        public AddressPair AddressPair2 {
            get { return AddressPair2Field; }
            set { this.AddressPair2Field = value; }
        }
        /// <summary>
        /// Gets or sets the mode value for this snapmirror-connection-info.
        /// </summary>
        [XmlElement("mode")]
        public String Mode {
            // The mode is a string, so unrecognised values read without error.
            get { return ModeField; }
            set { this.ModeField = value; }
        }
        /// <summary>
        /// Gets or sets the name value for this snapmirror-connection-info.
        /// </summary>
        [XmlElement("name")]
        public String Name {
            get { return NameField; }
            set { this.NameField = value; }
        }
        /// <summary>
        /// Gets or sets the snapmirror-error value for this snapmirror-connection-info.
        /// </summary>
        [XmlElement("snapmirror-error")]
        public SnapmirrorError SnapmirrorError {
            // The nested error record is omitted when null, and it is null after reading when no
            // snapmirror-error element arrives.
            get { return SnapmirrorErrorField; }
            set { this.SnapmirrorErrorField = value; }
        }
    }
}
