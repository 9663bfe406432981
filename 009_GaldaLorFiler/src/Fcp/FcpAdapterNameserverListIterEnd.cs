namespace GaldaLor.Filer.Fcp {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Free an iterator for listing all nameserver information from FC
    /// target adapters.
    /// </summary>
    [XmlRoot("fcp-adapter-nameserver-list-iter-end")]
    public class FcpAdapterNameserverListIterEnd : NaApi<FcpAdapterNameserverListIterEndResult> {
        /// <summary>
        /// Tag for used for the iteration
        /// 
        /// </summary>
        private string tag;

        /// <summary>
        /// This must be the tag from the matching start call; this call frees the iterator that the
        /// tag names.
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
