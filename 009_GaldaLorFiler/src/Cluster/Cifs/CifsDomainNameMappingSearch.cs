namespace GaldaLor.Filer.Cluster.Cifs {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Server trusts with domain name mappings represented as
    /// regular expressions
    /// </summary>
    [XmlRoot("cifs-domain-name-mapping-search")]
    public partial class CifsDomainNameMappingSearch : NaSerializable {
        private string[] TrustedDomainsField;
        private string VserverField;
        /// <summary>
        /// List of all trusted domains
        /// </summary>

        [XmlArray("trusted-domains")]
        [XmlArrayItem("realm-name")]

        public string[] TrustedDomains {
            get {
                // The wrapper here is trusted-domains, plural, unlike trusted-domain in
                // CifsDomainTrusts, so the two XmlArray names are not interchangeable.
                return this.TrustedDomainsField;
            }
            set {
                this.TrustedDomainsField = value;
            }
        }

        /// <summary>
        /// Name of the Vserver whose information is printed
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                // Maps to the vserver element, the same name CifsDomainTrusts uses.
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
