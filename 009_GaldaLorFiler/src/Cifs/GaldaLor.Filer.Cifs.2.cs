/*
 * Declares the XML shapes for two CIFS calls. The first is a request with no parameters whose
 * reply holds one status string. The second is a name-verification request that carries six string
 * parameters and pairs with CifsSetupVerifyNameResult. Each request derives from NaApi with its
 * reply class as the type argument, so the request and its reply are tied at compile time. The
 * XmlRoot and XmlElement names set the element names used on the wire.
 */
namespace GaldaLor.Filer.Cifs {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Has no members of its own, so serializing it yields only the empty cifs-status root element,
    /// and the reply is read into CifsStatusResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("cifs-status")]
    public class CifsStatus : GaldaLor.NaApi<GaldaLor.Filer.Cifs.CifsStatusResult> {
    }
    
    /// <summary>
    /// Every result class uses the root name results, so the XML alone does not say which class to
    /// read into; the type argument on the request picks it. Status stays null when the reply has
    /// no status element.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class CifsStatusResult : GaldaLor.ApiResult {
        private string statusField;
        
        [System.Xml.Serialization.XmlElementAttribute("status")]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }

    /// <summary>
    /// All six parameters are strings with no Specified flags, and a null string is not written. A
    /// caller therefore sends only the parameters it assigns.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("cifs-setup-verify-name")]
    public class CifsSetupVerifyName : GaldaLor.NaApi<GaldaLor.Filer.Cifs.CifsSetupVerifyNameResult> {
        private string authTypeField;

        private string domainNameField;

        private string loginPasswordField;

        private string loginUserField;

        private string pdcIpAddressField;

        private string serverNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("auth-type")]
        public string AuthType {
            get {
                return this.authTypeField;
            }
            set {
                this.authTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("domain-name")]
        public string DomainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("login-password")]
        public string LoginPassword {
            get {
                return this.loginPasswordField;
            }
            set {
                this.loginPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("login-user")]
        public string LoginUser {
            get {
                return this.loginUserField;
            }
            set {
                this.loginUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pdc-ip-address")]
        public string PdcIpAddress {
            get {
                return this.pdcIpAddressField;
            }
            set {
                this.pdcIpAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("server-name")]
        public string ServerName {
            get {
                return this.serverNameField;
            }
            set {
                this.serverNameField = value;
            }
        }
    }
}
