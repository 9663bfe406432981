namespace GaldaLor.Filer.Cluster.Qos {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Individual result objects that are returned from this API
    /// </summary>
    [XmlRoot("results")]
    public partial class QosSettingsReadAheadGetResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo AttributesField;
        /// <summary>
        /// Information about requested qos read ahead settings
        /// </summary>
        [XmlElement("attributes")]
        public GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo Attributes {
            // Holds one QosSettingsReadAheadInfo, the same type as the request's
            // DesiredAttributes.
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
