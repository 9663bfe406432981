namespace GaldaLor.Filer.Cluster.Snapmirror {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Individual result objects that are returned from this API
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapmirrorHistoryGetResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorHistoryInfo AttributesField;
        /// <summary>
        /// Information about a SnapMirror operation.
        /// </summary>
        [XmlElement("attributes")]
        public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorHistoryInfo Attributes {
            // Holds a single SnapmirrorHistoryInfo rather than an array.
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
