namespace GaldaLor.Filer.Snapshot {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the snapshot-autodelete-set-option element, which extends NaApi.
    /// </summary>
    [XmlRoot("snapshot-autodelete-set-option")]
    public partial class SnapshotAutodeleteSetOption : NaApi<SnapshotAutodeleteSetOptionResult> {
        private String OptionNameField;
        private String OptionValueField;
        private String VolumeField;

        /// <summary>
        /// Initializes a new instance of the SnapshotAutodeleteSetOption class.
        /// </summary>
        public SnapshotAutodeleteSetOption() {
        }

        /// <summary>
        /// Gets or sets the option-name value for this snapshot-autodelete-set-option.
        /// </summary>
        [XmlElement("option-name")]
        public String OptionName {
            // Option name and value are both free text, so no pairing rule is enforced here.
            get { return OptionNameField; }
            set { this.OptionNameField = value; }
        }
        /// <summary>
        /// Gets or sets the option-value value for this snapshot-autodelete-set-option.
        /// </summary>
        [XmlElement("option-value")]
        public String OptionValue {
            // The value is always sent as a string, even for numeric options.
            get { return OptionValueField; }
            set { this.OptionValueField = value; }
        }
        /// <summary>
        /// Gets or sets the volume value for this snapshot-autodelete-set-option.
        /// </summary>
        [XmlElement("volume")]
        public String Volume {
            // The volume is a plain string and is omitted when null.
            get { return VolumeField; }
            set { this.VolumeField = value; }
        }
    }

    /// <summary>
    /// Represents the snapshot-autodelete-set-option results element, which extends ApiResult.
    /// </summary>
    [XmlRoot("results")]
    public class SnapshotAutodeleteSetOptionResult : ApiResult {

        /// <summary>
        /// Initializes a new instance of the SnapshotAutodeleteSetOptionResult class.
        /// </summary>
        public SnapshotAutodeleteSetOptionResult() {
        }
    }
}
