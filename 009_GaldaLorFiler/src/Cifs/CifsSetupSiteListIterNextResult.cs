namespace GaldaLor.Filer.Cifs {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for CifsSetupSiteListIterNext.
    /// </summary>
    [XmlRoot("results")]
    public class CifsSetupSiteListIterNextResult : ApiResult {
        /// <summary>
        /// cifs setup site information
        /// </summary>
        private string[] cifsSetupSites;

        /// <summary>
        /// Site names arrive as cifs-setup-site items under cifs-setup-sites. The array is null if
        /// the wrapper is absent.
        /// </summary>
        [XmlArrayItem("cifs-setup-site")]
        [XmlArray("cifs-setup-sites")]
        public string[] CifsSetupSites {
            get {
                return this.cifsSetupSites;
            }
            set {
                this.cifsSetupSites = value;
            }
        }

        /// <summary>
        /// default site name.
        /// 
        /// </summary>
        private string defaultSite;

        /// <summary>
        /// The default site is reported separately and need not be one of the listed items.
        /// </summary>
        [XmlElement("default-site")]
        public string DefaultSite {
            get {
                return this.defaultSite;
            }
            set {
                this.defaultSite = value;
            }
        }

        /// <summary>
        /// Total number of records for the given query.
        /// 
        /// </summary>
        private long? records;

        /// <summary>
        /// This is the total for the query, so it can exceed the length of this page's
        /// CifsSetupSites, for example 45 against 20.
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
    }
}
