namespace GaldaLor.Filer.Cluster.SecuritySsl
{
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Use this to modify the SSL configuration of a specified Vserver.
    /// </summary>
    [XmlRootAttribute("security-ssl-modify")]
    public partial class SecuritySslModify : NaApi<GaldaLor.Filer.Cluster.SecuritySsl.SecuritySslModifyResult>
    {
        private global::System.String CertificateAuthorityField;
        private global::System.String CertificateSerialNumberField;
        private global::System.Nullable<global::System.Boolean> ClientAuthenticationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClientAuthenticationEnabledSpecified;
        private global::System.String CommonNameField;
        private global::System.Nullable<global::System.Boolean> ServerAuthenticationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ServerAuthenticationEnabledSpecified;
        private global::System.String VserverField;
        /// <summary>
        /// Certificate Authority
        /// </summary>
        [XmlElement("certificate-authority")]
        public System.String CertificateAuthority
        {
            // CertificateAuthority, CertificateSerialNumber and CommonName are independent
            // strings, and nothing here checks that they describe the same certificate.
            get { return this.CertificateAuthorityField; }
            set { this.CertificateAuthorityField = value; }
        }

        /// <summary>
        /// Certificate Serial Number
        /// </summary>
        [XmlElement("certificate-serial-number")]
        public System.String CertificateSerialNumber
        {
            get { return this.CertificateSerialNumberField; }
            set { this.CertificateSerialNumberField = value; }
        }

        /// <summary>
        /// Client Authentication Enabled or Disabled
        /// </summary>
        [XmlElement("client-authentication-enabled")]
        public System.Nullable<System.Boolean> ClientAuthenticationEnabled
        {
            // Assigning either authentication flag sets only its own Specified flag, so a request
            // can carry one flag and omit the other.
            get { return this.ClientAuthenticationEnabledField; }
            set { this.ClientAuthenticationEnabledField = value; this.ClientAuthenticationEnabledSpecified = true; }
        }

        /// <summary>
        /// Specifies the Common Name from the certificate.
        /// </summary>
        [XmlElement("common-name")]
        public System.String CommonName
        {
            get { return this.CommonNameField; }
            set { this.CommonNameField = value; }
        }

        /// <summary>
        /// Server Authentication Enabled or Disabled
        /// </summary>
        [XmlElement("server-authentication-enabled")]
        public System.Nullable<System.Boolean> ServerAuthenticationEnabled
        {
            get { return this.ServerAuthenticationEnabledField; }
            // Assigning null still sets ServerAuthenticationEnabledSpecified, so null counts as
            // assigned.
            set { this.ServerAuthenticationEnabledField = value; this.ServerAuthenticationEnabledSpecified = true; }
        }

        /// <summary>
        /// The name of the Vserver where the SSL details are to be modified.
        /// </summary>
        [XmlElement("vserver")]
        public System.String Vserver
        {
            // A null Vserver is left out of the request by XmlSerializer.
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }

        /// <summary>
        /// Public parameterless constructor needed by XmlSerializer.
        /// </summary>
        public SecuritySslModify()
        {
        }
    }

    /// <summary>
    /// Results for "security-ssl-modify".
    /// </summary>
    [XmlRootAttribute("results")]
    public class SecuritySslModifyResult : ApiResult
    {

        public SecuritySslModifyResult()
        {
        }
    }
}
