namespace GaldaLor.Filer.Fpolicy {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Information about an operation being monitored.
    /// </summary>
    [XmlRoot("monitored-operation-info")]
    public class MonitoredOperationInfo : NaSerializable {
        /// <summary>
        /// The operation being monitored.
        /// </summary>
        private string operation;

        /// <summary>
        /// This is an entry type inside a list of monitored operations. The operation text passes
        /// through unchecked, and null means the element was absent.
        /// </summary>
        [XmlElement("operation")]
        public string Operation {
            get {
                return this.operation;
            }
            set {
                this.operation = value;
            }
        }
    }
}
