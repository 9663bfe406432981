namespace GaldaLor.Filer.Fcp {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for FcpServiceStatus.
    /// </summary>
    [XmlRoot("results")]
    public class FcpServiceStatusResult : ApiResult {
        /// <summary>
        /// Indicates whether the FCP service is on or off.
        /// </summary>
        private bool? isAvailable;

        /// <summary>
        /// Null when is-available is missing from the response. False means the service reported
        /// itself off.
        /// </summary>
        [XmlElement("is-available")]
        public bool? IsAvailable {
            get {
                return this.isAvailable;
            }
            set {
                this.isAvailable = value;
            }
        }
    }
}
