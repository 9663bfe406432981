namespace GaldaLor.Filer.Cluster.ServiceProcessor {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Individual result objects that are returned from this API
    /// </summary>
    [XmlRoot("results")]
    public partial class ServiceProcessorSshGetResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorSshInfo AttributesField;
        /// <summary>
        /// Service processor SSH information.
        /// </summary>
        [XmlElement("attributes")]
        public GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorSshInfo Attributes {
            // Holds a single ServiceProcessorSshInfo, the same type the request passes as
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
