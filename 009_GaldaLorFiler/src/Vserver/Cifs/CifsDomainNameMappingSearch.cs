/*
 * Holds a vserver name and its list of trusted realm names for XmlSerializer under a
 * cifs-domain-name-mapping-search root.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Cifs {
    using System = global::System;
    [XmlRoot("cifs-domain-name-mapping-search")]
    public partial class CifsDomainNameMappingSearch : NaSerializable{
        private string[] TrustedDomainsField;
        private string VserverField;

        /// <summary>
        /// Each array entry becomes a realm-name element inside trusted-domains, in array order,
        /// and the setter keeps the caller's array reference.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("trusted-domains")]
        [System.Xml.Serialization.XmlArrayItemAttribute("realm-name")]
        public string[] TrustedDomains {
            get {
                return this.TrustedDomainsField;
            }
            set {
                this.TrustedDomainsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("vserver")]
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
