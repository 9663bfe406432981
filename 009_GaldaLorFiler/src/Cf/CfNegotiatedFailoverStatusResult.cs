namespace GaldaLor.Filer.Cf {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for CfNegotiatedFailoverStatus.
    /// </summary>
    [XmlRoot("results")]
    public class CfNegotiatedFailoverStatusResult : ApiResult {
        /// <summary>
        /// true is if takeover is triggered in the event of the given
        /// module failure.
        /// </summary>
        private bool? isEnabled;

        /// <summary>
        /// Applies only to the module named in the request. Null when the response lacks
        /// is-enabled.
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
