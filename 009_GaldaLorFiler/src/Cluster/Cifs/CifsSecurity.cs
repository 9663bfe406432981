namespace GaldaLor.Filer.Cluster.Cifs {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Information about CIFS security setup.
    /// </summary>
    [XmlRoot("cifs-security")]
    public partial class CifsSecurity : NaSerializable {
        private global::System.Nullable<bool> IsAesEncryptionEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAesEncryptionEnabledSpecified;
        private global::System.Nullable<bool> IsPasswordComplexityRequiredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPasswordComplexityRequiredSpecified;
        private global::System.Nullable<bool> IsSigningRequiredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSigningRequiredSpecified;
        private global::System.Nullable<bool> IsSmbEncryptionRequiredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSmbEncryptionRequiredSpecified;
        private global::System.Nullable<long> KerberosClockSkewField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KerberosClockSkewSpecified;
        private global::System.Nullable<int> KerberosKdcTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KerberosKdcTimeoutSpecified;
        private global::System.Nullable<long> KerberosRenewAgeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KerberosRenewAgeSpecified;
        private global::System.Nullable<long> KerberosTicketAgeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KerberosTicketAgeSpecified;
        private string LmCompatibilityLevelField;
        private global::System.Nullable<bool> UseStartTlsForAdLdapField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseStartTlsForAdLdapSpecified;
        private string VserverField;
        
        /// <summary>
        /// Enables or disables AES encryption for CIFS-specific Kerberos protocols in Active
        /// Directory with this SVM.
        /// </summary>
        [XmlElement("is-aes-encryption-enabled")]
        public System.Nullable<bool> IsAesEncryptionEnabled {
            // Each nullable setting here has three states. Null means not reported or not being
            // changed, which is distinct from false.
            get {
                return this.IsAesEncryptionEnabledField;
            }
            set {
                this.IsAesEncryptionEnabledField = value;
                // Every value setter in this class also raises its Specified flag, so only
                // settings actually assigned are marked for serialization. The flag stays raised
                // even if null is assigned later.
                this.IsAesEncryptionEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Enables or disables password complexity for local CIFS users created on this SVM.
        /// </summary>
        [XmlElement("is-password-complexity-required")]
        public System.Nullable<bool> IsPasswordComplexityRequired {
            get {
                return this.IsPasswordComplexityRequiredField;
            }
            set {
                this.IsPasswordComplexityRequiredField = value;
                this.IsPasswordComplexityRequiredSpecified = true;
            }
        }
        
        /// <summary>
        /// Enables or disables signing for Active Directory LDAP and CIFS traffic.
        /// </summary>
        [XmlElement("is-signing-required")]
        public System.Nullable<bool> IsSigningRequired {
            get {
                return this.IsSigningRequiredField;
            }
            set {
                this.IsSigningRequiredField = value;
                this.IsSigningRequiredSpecified = true;
            }
        }
        
        /// <summary>
        /// Enables or disables requiring SMB encryption for CIFS connections to the SVM.
        /// </summary>
        [XmlElement("is-smb-encryption-required")]
        public System.Nullable<bool> IsSmbEncryptionRequired {
            get {
                return this.IsSmbEncryptionRequiredField;
            }
            set {
                this.IsSmbEncryptionRequiredField = value;
                this.IsSmbEncryptionRequiredSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the Maximum acceptable clock skew, which is the allowed time difference
        /// between a client and a domain controller for Kerberos authentication. The default
        /// value is in minutes.
        /// </summary>
        [XmlElement("kerberos-clock-skew")]
        public System.Nullable<long> KerberosClockSkew {
            // Carried as long. The summary gives minutes, so 5 allows client and domain controller
            // clocks to be up to five minutes apart.
            get {
                return this.KerberosClockSkewField;
            }
            set {
                this.KerberosClockSkewField = value;
                this.KerberosClockSkewSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the period of time that the SVM's machine account tries to contact a
        /// Kerberos Key Distribution Center for Kerberos authentication before it times out
        /// trying.
        /// </summary>
        [XmlElement("kerberos-kdc-timeout")]
        public System.Nullable<int> KerberosKdcTimeout {
            // Typed int, unlike the long Kerberos age and skew values around it. Keep the type
            // when copying values between these properties.
            get {
                return this.KerberosKdcTimeoutField;
            }
            set {
                this.KerberosKdcTimeoutField = value;
                this.KerberosKdcTimeoutSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the Kerberos ticket renewal period. SVM clients may renew Kerberos tickets
        /// during that period. The default value is in minutes.
        /// </summary>
        [XmlElement("kerberos-renew-age")]
        public System.Nullable<long> KerberosRenewAge {
            // Also in minutes per the summary: 600 gives a ten-hour renewal period.
            get {
                return this.KerberosRenewAgeField;
            }
            set {
                this.KerberosRenewAgeField = value;
                this.KerberosRenewAgeSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the Maximum duration of an individual Kerberos ticket. The Key Distribution
        /// Center (KDC) will decline requests for tickets of this time period, so SVM clients
        /// must request new tickets. The default value is in minutes.
        /// </summary>
        [XmlElement("kerberos-ticket-age")]
        public System.Nullable<long> KerberosTicketAge {
            get {
                return this.KerberosTicketAgeField;
            }
            set {
                this.KerberosTicketAgeField = value;
                this.KerberosTicketAgeSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the LAN Manager authentication level for an SVM. Indicates the type of
        /// authentication the SVM negotiates with clients that support lanman-type authentication.
        /// </summary>
        [XmlElement("lm-compatibility-level")]
        public string LmCompatibilityLevel {
            // Sent as plain text with no Specified flag. A null string is simply omitted from the
            // request.
            get {
                return this.LmCompatibilityLevelField;
            }
            set {
                this.LmCompatibilityLevelField = value;
            }
        }
        
        /// <summary>
        /// Enables/disables the use of Start_TLS for AD LDAP traffic.
        /// </summary>
        [XmlElement("use-start-tls-for-ad-ldap")]
        public System.Nullable<bool> UseStartTlsForAdLdap {
            get {
                return this.UseStartTlsForAdLdapField;
            }
            set {
                this.UseStartTlsForAdLdapField = value;
                this.UseStartTlsForAdLdapSpecified = true;
            }
        }
        
        /// <summary>
        /// The name of Vserver for which information is required.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            // Like the other strings here, the Vserver name is omitted from the request when null.
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
