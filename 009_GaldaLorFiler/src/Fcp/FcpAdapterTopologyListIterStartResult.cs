namespace GaldaLor.Filer.Fcp {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for FcpAdapterTopologyListIterStart.
    /// </summary>
    [XmlRoot("results")]
    public class FcpAdapterTopologyListIterStartResult : ApiResult {
        /// <summary>
        /// Total number of records for the given query.
        /// </summary>
        private long? records;

        /// <summary>
        /// This is the total for the whole query, not the count of any single later call.
        /// </summary>
        [XmlElement("records")]
        public long? Records {
            get {
                return this.records;
            }
            set {
                this.records = value;
            }
        }

        /// <summary>
        /// Tag for used for the iteration
        /// </summary>
        private string tag;

        /// <summary>
        /// Pass this tag to the later calls of the same iteration, since it identifies that
        /// iterator.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get {
                return this.tag;
            }
            set {
                this.tag = value;
            }
        }
    }
}
