/*
 * Describes a certificate signing request as XML. The request class carries the subject fields,
 * hash function and key size, each written as its own element under a
 * security-certificate-generate-csr root. The result class reads a results element holding the
 * request text and the private key. Every member is a plain string, so values pass through
 * untouched, with no check of format, length or range, and a null field is left out of the XML
 * rather than sent empty.
 */
using System.Xml;
using System.Xml.Serialization;

using GaldaLor.Filer;
using GaldaLor;


namespace GaldaLor.Filer.Vserver.SecurityCertificate {
    [XmlRoot("security-certificate-generate-csr")]
    public partial class SecurityCertificateGenerateCsr : NaApi<SecurityCertificateGenerateCsrResult>
    {
        /// <summary>
        /// Backing fields are private because XmlSerializer handles only public members, so values
        /// are read and written through the public properties and the element names on their
        /// attributes.
        /// </summary>
        private string CommonNameField;
        private string CountryField;
        private string EmailAddressField;
        /// <summary>
        /// The hash function name is forwarded verbatim, with case and spelling exactly as the
        /// caller sets them.
        /// </summary>
        private string HashFunctionField;
        private string LocalityField;
        private string OrganizationField;
        private string OrganizationUnitField;
        /// <summary>
        /// Key size is kept as text rather than a number, so a value such as 2048 goes out exactly
        /// as given, and a non-numeric value is not rejected before sending.
        /// </summary>
        private string SizeField;
        private string StateField;
        /// <summary>
        /// Common Name for CSR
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
        /// Country for CSR
        /// </summary>
        [XmlElement("country")]
        
        
        public string Country {
            get {
                return this.CountryField;
            }
            set {
                this.CountryField = value;
            }
        }
        
        /// <summary>
        /// Email Address for CSR
        /// </summary>
        [XmlElement("email-address")]
        
        
        public string EmailAddress {
            get {
                return this.EmailAddressField;
            }
            set {
                this.EmailAddressField = value;
            }
        }
        
        /// <summary>
        /// Hash Function
        /// </summary>
        [XmlElement("hash-function")]
        
        
        public string HashFunction {
            get {
                return this.HashFunctionField;
            }
            set {
                this.HashFunctionField = value;
            }
        }
        
        /// <summary>
        /// Locality for CSR
        /// </summary>
        [XmlElement("locality")]
        
        
        public string Locality {
            get {
                return this.LocalityField;
            }
            set {
                this.LocalityField = value;
            }
        }
        
        /// <summary>
        /// Organization for CSR
        /// </summary>
        [XmlElement("organization")]
        
        
        public string Organization {
            get {
                return this.OrganizationField;
            }
            set {
                this.OrganizationField = value;
            }
        }
        
        /// <summary>
        /// Organization Unit for CSR
        /// </summary>
        [XmlElement("organization-unit")]
        
        
        public string OrganizationUnit {
            get {
                return this.OrganizationUnitField;
            }
            set {
                this.OrganizationUnitField = value;
            }
        }
        
        /// <summary>
        /// Strength of key
        /// </summary>
        [XmlElement("size")]
        
        
        public string Size {
            get {
                return this.SizeField;
            }
            set {
                this.SizeField = value;
            }
        }
        
        /// <summary>
        /// State for CSR
        /// </summary>
        [XmlElement("state")]
        
        
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
    }
    [XmlRoot("results")]
    
    
    public partial class SecurityCertificateGenerateCsrResult : ApiResult
    {
        /// <summary>
        /// Result fields are filled only when the reply has matching csr and private-key elements.
        /// If an element is absent the property stays null, so callers must check before use.
        /// </summary>
        private string CsrField;
        /// <summary>
        /// Holds the key text exactly as received; nothing here parses, validates or clears it.
        /// </summary>
        private string PrivateKeyField;
        /// <summary>
        /// Certificate Signed Request
        /// </summary>
        [XmlElement("csr")]
        
        
        public string Csr {
            get {
                return this.CsrField;
            }
            set {
                this.CsrField = value;
            }
        }
        
        /// <summary>
        /// RSA private key
        /// </summary>
        [XmlElement("private-key")]
        
        
        public string PrivateKey {
            get {
                return this.PrivateKeyField;
            }
            set {
                this.PrivateKeyField = value;
            }
        }
    }
}
