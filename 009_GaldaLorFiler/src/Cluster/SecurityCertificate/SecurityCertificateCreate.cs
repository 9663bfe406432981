namespace GaldaLor.Filer.Cluster.SecurityCertificate {
    using System = global::System;
    using global::System.Xml.Serialization;
    /// <summary>
    /// Creates a digital certificate for the user-specified parameters.
    ///
    ///
    ///<p>  Attributes include: </p>
    ///<ul>
    ///<li> common-name      - specifies the email address of the
    ///recipient of the private key and public certificate.
    ///</li>
    ///<li> expire-days      - specifies the number of days the certificate is
    ///valid.
    ///</li>
    ///<li> hash-function     - specifies the hash function to be used after
    ///expanding padding bits. It can be SHA1 ( default )
    ///or MD5.
    ///</li>
    ///<li> is-system-internal-certificate - specifies whether the certificate
    ///can be generated internally (i.e., by the system) or not.
    ///</li>
    ///<li> locality-name    - specifies the locality of the organization.
    ///</li>
    ///<li> size             - specifies the modulus size for the public/private
    ///key pair. default is 1024 bits.
    ///</li>
    ///<li> type             - specifies the certificate type, only a root
    ///certificate can be created.
    ///</li>
    ///<li> vserver          - specifies the Vserver where the certificate is created.
    ///</li>
    ///<li> organization     - specifies the organization to which
    ///the user belongs to.
    ///</li>
    ///<li> organization-unit     - specifies the organization unit to which
    ///the user belongs to.
    ///</li>
    ///<li> state              - specifies the state to which the user belongs to.
    ///</li>
    ///<li> country            - specifies the country to which the user belongs to.
    ///It contains two characters of upper case letters only.
    ///</li>
    ///</ul>
    /// </summary>
    [XmlRoot("security-certificate-create")]
    public partial class SecurityCertificateCreate : GaldaLor.NaApi<GaldaLor.Filer.Cluster.SecurityCertificate.SecurityCertificateCreateResult> {
        private string CommonNameField;
        private string CountryField;
        private string EmailAddressField;
        private global::System.Nullable<long> ExpireDaysField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpireDaysSpecified;
        private string HashFunctionField;
        private global::System.Nullable<bool> IsSystemInternalCertificateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSystemInternalCertificateSpecified;
        private string LocalityField;
        private string OrganizationField;
        private string OrganizationUnitField;
        private string SizeField;
        private string StateField;
        private string TypeField;
        private string VserverField;
        /// <summary>
        /// The fully qualified domain name for which you are requesting
        /// a certificate. The condition can be met only if a user enters
        /// either the name or ip in case of NFS and FCP protocols.
        /// </summary>
        [XmlElement("common-name")]
        public string CommonName {
            // The setters in this class only store values and check nothing. Rules such as the
            // two-letter country code are not enforced here.
            get {
                return this.CommonNameField;
            }
            set {
                this.CommonNameField = value;
            }
        }
        
        /// <summary>
        /// Country name of the user.
        /// </summary>
        [XmlElement("country")]
        public string Country {
            // Must be exactly two upper-case letters, for example "US". A lower-case "us" does not
            // meet the rule.
            get {
                return this.CountryField;
            }
            set {
                this.CountryField = value;
            }
        }
        
        /// <summary>
        /// Email address of the contact within the organization.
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
        /// Number of days until certificate expires.
        /// </summary>
        [XmlElement("expire-days")]
        public System.Nullable<long> ExpireDays {
            // Counted in days until expiry, so 365 gives about a year of validity.
            get {
                return this.ExpireDaysField;
            }
            set {
                this.ExpireDaysField = value;
                // Every assignment, null included, sets ExpireDaysSpecified.
                this.ExpireDaysSpecified = true;
            }
        }
        
        /// <summary>
        /// Hash function of the certificate.
        /// </summary>
        [XmlElement("hash-function")]
        public string HashFunction {
            // Free text. SHA1 is the default, and MD5 is the other value named.
            get {
                return this.HashFunctionField;
            }
            set {
                this.HashFunctionField = value;
            }
        }
        
        /// <summary>
        /// Is internal certificate to be created?
        /// </summary>
        [XmlElement("is-system-internal-certificate")]
        public System.Nullable<bool> IsSystemInternalCertificate {
            get {
                return this.IsSystemInternalCertificateField;
            }
            set {
                this.IsSystemInternalCertificateField = value;
                // Every assignment, null included, sets IsSystemInternalCertificateSpecified.
                this.IsSystemInternalCertificateSpecified = true;
            }
        }
        
        /// <summary>
        /// Locality name of the user.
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
        /// Organization name of the user.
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
        /// Organization Unit name of the user.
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
        /// Size of the certificate.
        /// </summary>
        [XmlElement("size")]
        public string Size {
            // The modulus size in bits, sent as text, for example "2048". The default is 1024
            // bits.
            get {
                return this.SizeField;
            }
            set {
                this.SizeField = value;
            }
        }
        
        /// <summary>
        /// State name of the user.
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
        
        /// <summary>
        /// Type of the client certificate.
        /// </summary>
        [XmlElement("type")]
        public string Type {
            // Only a root certificate type can be created through this call.
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        /// <summary>
        /// Vserver where the certificate is created.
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
