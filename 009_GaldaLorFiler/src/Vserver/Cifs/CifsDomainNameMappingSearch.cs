using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Cifs {
    [XmlRoot("cifs-domain-name-mapping-search")]
    public partial class CifsDomainNameMappingSearch : NaSerializable{
        private string[] TrustedDomainsField;
        private string VserverField;

        /// <summary>
        /// This is serialized as a trusted-domains element wrapping one realm-name element per
        /// entry. A null array omits the wrapper, and an empty array sends it empty.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("trusted-domains")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("realm-name")]
        public string[] TrustedDomains {
            get {
                return this.TrustedDomainsField;
            }
            set {
                this.TrustedDomainsField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
