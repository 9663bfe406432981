namespace GaldaLor.Filer.StorageDisk {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the disk-outage-info element, which extends NaSerialziable.
    /// </summary>
    [XmlRoot("disk-outage-info")]
    public partial class DiskOutageInfo : NaSerializable {
        private Nullable<Boolean> IsInFdrField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInFdrSpecified;
        private String ReasonField;

        /// <summary>
        /// Initializes a new instance of the DiskOutageInfo class.
        /// </summary>
        public DiskOutageInfo() {
        }

        /// <summary>
        /// Gets or sets the is-in-fdr value for this disk-outage-info.
        /// </summary>
        [XmlElement("is-in-fdr")]
        public Nullable<Boolean> IsInFdr {
            get { return IsInFdrField; }
            set {
                // Every assignment, null included, sets the Specified flag the serializer checks
                // for is-in-fdr. The setter never clears it.
                this.IsInFdrField = value;
                IsInFdrSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the reason value for this disk-outage-info.
        /// </summary>
        [XmlElement("reason")]
        public String Reason {
            // The reason is free text and is passed through unchanged.
            get { return ReasonField; }
            set { this.ReasonField = value; }
        }
    }
}
