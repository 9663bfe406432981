namespace GaldaLor.Filer.Cluster.Ems {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Information about a failed modification operation, in
    /// the 'ems-destination-modify-iter' API.
    /// </summary>
    [XmlRoot("ems-destination-modify-iter-info")]
    public partial class EmsDestinationModifyIterInfo : NaSerializable {
        private EmsDestinationInfo EmsDestinationKeyField;
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        /// <summary>
        /// The key of the modified object.
        /// </summary>
        [XmlElement("ems-destination-key")]
        public EmsDestinationInfo EmsDestinationKey {
            get {
                // Names the destination whose modification failed, using the full
                // EmsDestinationInfo type.
                return this.EmsDestinationKeyField;
            }
            set {
                this.EmsDestinationKeyField = value;
            }
        }

        /// <summary>
        /// The error code
        /// </summary>
        [XmlElement("error-code")]
        public long? ErrorCode {
            get {
                // One instance describes one failed modification, pairing this code with
                // ErrorMessage.
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }

        /// <summary>
        /// The error message
        /// </summary>
        [XmlElement("error-message")]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
    }
}
