namespace GaldaLor.Filer.Cluster.Exports {
    using global::System.Xml.Serialization;

    /// <summary>
    /// This API is used to retrieve access cache configuration
    /// information for all vservers
    /// </summary>
    [XmlRoot("exports-access-cache-all-vservers-get")]
    public partial class ExportsAccessCacheAllVserversGet : NaApi<ExportsAccessCacheAllVserversGetResult> {
        private AccessCacheAttributesInfo DesiredAttributesField;
        /// <summary>
        /// Vserver Access Cache Configuration Information
        /// </summary>
        [XmlElement("desired-attributes")]
        public AccessCacheAttributesInfo DesiredAttributes {
            get {
                // This call takes no query, max-records or tag, so there is no paging; one reply
                // covers every Vserver.
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class ExportsAccessCacheAllVserversGetResult : ApiResult {
        private AccessCacheAttributesInfo AttributesField;
        /// <summary>
        /// List of AccessCache configuration information
        /// </summary>
        [XmlElement("attributes")]
        public AccessCacheAttributesInfo Attributes {
            get {
                // This is a single attributes element, not an array, despite the "List of"
                // wording.
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
