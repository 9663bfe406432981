namespace GaldaLor.Filer.Fcp {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Brings FC target adapter(s) up into the configured mode, for
    /// offline adapters. For systems with many target expansion adapters,
    /// you can initialize a specif adapter via the adapter name.
    /// </summary>
    [XmlRoot("fcp-adapter-config-up")]
    public class FcpAdapterConfigUp : NaApi<FcpAdapterConfigUpResult> {
        /// <summary>
        /// Target adapter to bring up.
        /// 
        /// </summary>
        private string fcpAdapter;

        /// <summary>
        /// Names one target adapter to bring up. Null omits the element, so no single adapter is
        /// named.
        /// </summary>
        [XmlElement("fcp-adapter")]
        public string FcpAdapter {
            get {
                return this.fcpAdapter;
            }
            set {
                this.fcpAdapter = value;
            }
        }
    }
}
