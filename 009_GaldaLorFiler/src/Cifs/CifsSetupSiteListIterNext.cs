namespace GaldaLor.Filer.Cifs {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Returns list of CIFS server sites/domains for this SP configured
    /// in active directory of client.
    /// </summary>
    [XmlRoot("cifs-setup-site-list-iter-next")]
    public class CifsSetupSiteListIterNext : NaApi<CifsSetupSiteListIterNextResult> {
        /// <summary>
        /// The maximum number of records to return in this call. Default:
        /// 20
        /// 
        /// </summary>
        private long? maximum;

        /// <summary>
        /// At most this many sites come back per call, 20 by default. For example, 45 sites take
        /// three calls returning 20, 20 and 5.
        /// </summary>
        [XmlElement("maximum")]
        public long? Maximum {
            get {
                return this.maximum;
            }
            set {
                this.maximum = value;
            }
        }

        /// <summary>
        /// Tag from a previous cifs-setup-site-list-iter-next
        /// API.
        /// 
        /// </summary>
        private string tag;

        /// <summary>
        /// The tag from the previous call continues that same listing.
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
