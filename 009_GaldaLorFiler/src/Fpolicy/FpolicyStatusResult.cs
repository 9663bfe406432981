namespace GaldaLor.Filer.Fpolicy {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for FpolicyStatus.
    /// </summary>
    [XmlRoot("results")]
    public class FpolicyStatusResult : ApiResult {
        /// <summary>
        /// The one and only true/false status that FPolicy keeps.
        /// </summary>
        private bool? isEnabled;

        /// <summary>
        /// Null when the response carries no is-enabled element. Check HasValue before reading it
        /// as false.
        /// </summary>
        [XmlElement("is-enabled")]
        public bool? IsEnabled {
            get {
                return this.isEnabled;
            }
            set {
                this.isEnabled = value;
            }
        }
    }
}
