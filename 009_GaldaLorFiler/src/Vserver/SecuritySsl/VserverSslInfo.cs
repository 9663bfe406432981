using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor.Filer;
using GaldaLor;


namespace GaldaLor.Filer.Vserver.SecuritySsl {
    [XmlRoot("vserver-ssl-info")]
    public partial class VserverSslInfo : NaSerializable
    {
        private string CertificateAuthorityField;
        private string CertificateSerialNumberField;
        private global::System.Nullable<bool> ClientAuthenticationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClientAuthenticationEnabledSpecified;
        private string CommonNameField;
        private global::System.Nullable<bool> ServerAuthenticationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ServerAuthenticationEnabledSpecified;
        private string VserverField;
        /// <summary>
        /// The certificate authority for the certificates 
        /// </summary>
        [XmlElement("certificate-authority")]
        
        
        public string CertificateAuthority {
            // The certificate fields are plain strings. A null one is left out of the XML, and an
            // empty one is written as an empty element.
            get {
                return this.CertificateAuthorityField;
            }
            set {
                this.CertificateAuthorityField = value;
            }
        }
        
        /// <summary>
        /// The serial number for the certificates used with
        /// </summary>
        [XmlElement("certificate-serial-number")]
        
        
        public string CertificateSerialNumber {
            // The serial number stays a string. That keeps leading zeros and values wider than 64
            // bits, which X.509 serial numbers can have.
            get {
                return this.CertificateSerialNumberField;
            }
            set {
                this.CertificateSerialNumberField = value;
            }
        }
        
        /// <summary>
        /// A 'true' value indicates that the client is auth
        /// </summary>
        [XmlElement("client-authentication-enabled")]
        
        
        public global::System.Nullable<bool> ClientAuthenticationEnabled {
            get {
                return this.ClientAuthenticationEnabledField;
            }
            set {
                this.ClientAuthenticationEnabledField = value;
                // Once assigned, ClientAuthenticationEnabled = false is sent explicitly because of
                // this flag. Leave it unset to send nothing.
                this.ClientAuthenticationEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// The common name of the certificates being used f
        /// </summary>
        [XmlElement("common-name")]
        
        
        public string CommonName {
            get {
                return this.CommonNameField;
            }
            set {
                this.CommonNameField = value;
            }
        }
        
        /// <summary>
        /// A 'true' value indicates that the server is auth
        /// </summary>
        [XmlElement("server-authentication-enabled")]
        
        
        public global::System.Nullable<bool> ServerAuthenticationEnabled {
            // This is independent of ClientAuthenticationEnabled. Each flag is written or omitted
            // on its own.
            get {
                return this.ServerAuthenticationEnabledField;
            }
            set {
                this.ServerAuthenticationEnabledField = value;
                this.ServerAuthenticationEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// The name of the Vserver that is being configured
        /// </summary>
        [XmlElement("vserver")]
        
        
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
