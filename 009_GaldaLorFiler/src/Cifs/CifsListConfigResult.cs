/*
 * Reply to cifs-list-config, read from a results element into strings and two arrays of
 * ConnectionInfo. Several element names mix capitals and hyphens, such as AD-site and
 * DNS-domainname. XmlSerializer matches names case-sensitively, so the strings in the attributes
 * must match the reply exactly. No member has a Specified flag, and an absent element just leaves
 * its property null.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cifs {
    [XmlRoot("results")]
    public partial class CifsListConfigResult : ApiResult {
        private string ADSiteField;
        /// <summary>
        /// DC-connection and LDAP-connection use the same item name, connection-info, but sit in
        /// separate wrapper elements, so their items never mix.
        /// </summary>
        private ConnectionInfo[] DCConnectionField;
        private string DNSDomainnameField;
        private ConnectionInfo[] LDAPConnectionField;
        private string NetBIOSDomainnameField;
        private string NetBIOSServernameField;
        private string WindowsTypeField;
        private string AuthTypeField;
        private string DomainControllerFunctionalityField;
        private string DomainFunctionalityField;
        private string ForestFunctionalityField;
        private string SecurityStyleField;
        [XmlElement("AD-site")]
        public string ADSite {
            get {
                return this.ADSiteField;
            }
            set {
                this.ADSiteField = value;
            }
        }

        /// <summary>
        /// XmlArray names the wrapper and XmlArrayItem names each child. A DC-connection element
        /// with two connection-info children yields a two-element array, an empty wrapper yields an
        /// empty array, and a missing wrapper leaves the property null.
        /// </summary>
        [XmlArray("DC-connection"), XmlArrayItem("connection-info")]
        public ConnectionInfo[] DCConnection
        {
            get { return DCConnectionField; }
            set { DCConnectionField = value; }
        }

        [XmlElement("DNS-domainname")]
        public string DNSDomainname {
            get {
                return this.DNSDomainnameField;
            }
            set {
                this.DNSDomainnameField = value;
            }
        }

        /// <summary>
        /// Same wrapper-and-item shape as DCConnection, read from LDAP-connection instead.
        /// </summary>
        [XmlArray("LDAP-connection"), XmlArrayItem("connection-info")]
        public ConnectionInfo[] LDAPConnection
        {
            get { return LDAPConnectionField; }
            set { LDAPConnectionField = value; }
        }

        [XmlElement("NetBIOS-domainname")]
        public string NetBIOSDomainname {
            get {
                return this.NetBIOSDomainnameField;
            }
            set {
                this.NetBIOSDomainnameField = value;
            }
        }

        [XmlElement("NetBIOS-servername")]
        public string NetBIOSServername {
            get {
                return this.NetBIOSServernameField;
            }
            set {
                this.NetBIOSServernameField = value;
            }
        }

        /// <summary>
        /// Windows-type is read as plain text; no checks or conversions are applied to it or to the
        /// other strings here.
        /// </summary>
        [XmlElement("Windows-type")]
        public string WindowsType {
            get {
                return this.WindowsTypeField;
            }
            set {
                this.WindowsTypeField = value;
            }
        }

        [XmlElement("auth-type")]
        public string AuthType {
            get {
                return this.AuthTypeField;
            }
            set {
                this.AuthTypeField = value;
            }
        }

        /// <summary>
        /// The controller, domain and forest functionality levels are kept as raw strings, so any
        /// comparison of them is left to the caller.
        /// </summary>
        [XmlElement("domain-controller-functionality")]
        public string DomainControllerFunctionality {
            get {
                return this.DomainControllerFunctionalityField;
            }
            set {
                this.DomainControllerFunctionalityField = value;
            }
        }

        [XmlElement("domain-functionality")]
        public string DomainFunctionality {
            get {
                return this.DomainFunctionalityField;
            }
            set {
                this.DomainFunctionalityField = value;
            }
        }

        [XmlElement("forest-functionality")]
        public string ForestFunctionality {
            get {
                return this.ForestFunctionalityField;
            }
            set {
                this.ForestFunctionalityField = value;
            }
        }

        [XmlElement("security-style")]
        public string SecurityStyle {
            get {
                return this.SecurityStyleField;
            }
            set {
                this.SecurityStyleField = value;
            }
        }
    }
}
