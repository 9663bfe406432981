namespace GaldaLor.Filer.Cluster.Perf {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Individual result objects that are returned from this API
    /// </summary>
    [XmlRoot("results")]
    public partial class PerfObjectListInfoResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Perf.ObjectInfo[] ObjectsField;
        /// <summary>
        /// List of objects with information like the list of supported
        /// data interfaces used to collect the counter data of these objects.
        /// </summary>
        [XmlArray("objects")]
        [XmlArrayItem("object-info")]
        public GaldaLor.Filer.Cluster.Perf.ObjectInfo[] Objects {
            // One entry per object the subsystem supports, narrowed by the request's FilterData.
            get {
                return this.ObjectsField;
            }
            set {
                this.ObjectsField = value;
            }
        }
    }
}
