/*
 * Describes a security-ssl-modify request with four string elements and two tri-state flags for
 * client and server authentication, bound to an empty SecuritySslModifyResult. Strings are written
 * only when non-null, and each flag only while its Specified field is true. Because the setters
 * raise those fields, assigning either flag, even to false, puts it in the request, while leaving
 * it untouched keeps it out.
 */
namespace GaldaLor.Filer.Vserver.SecuritySsl
{
    using System = global::System;

    [System.Xml.Serialization.XmlRootAttribute("security-ssl-modify")]
    public partial class SecuritySslModify : GaldaLor.NaApi<GaldaLor.Filer.Vserver.SecuritySsl.SecuritySslModifyResult>
    {
        private string CertificateAuthorityField;
        /// <summary>
        /// The serial number is a string, so its text, leading zeros included, is written exactly
        /// as assigned.
        /// </summary>
        private string CertificateSerialNumberField;
        private bool? ClientAuthenticationEnabledField;
        /// <summary>
        /// Read by XmlSerializer as the switch for client-authentication-enabled rather than
        /// written as an element; resetting it to false after an assignment removes that element
        /// again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClientAuthenticationEnabledSpecified;
        private string CommonNameField;
        private bool? ServerAuthenticationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ServerAuthenticationEnabledSpecified;
        private string VserverField;

        [System.Xml.Serialization.XmlElement("certificate-authority")]
        public string CertificateAuthority
        {
            get
            {
                return this.CertificateAuthorityField;
            }
            set
            {
                this.CertificateAuthorityField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("certificate-serial-number")]
        public string CertificateSerialNumber
        {
            get
            {
                return this.CertificateSerialNumberField;
            }
            set
            {
                this.CertificateSerialNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("client-authentication-enabled")]
        public bool? ClientAuthenticationEnabled
        {
            get
            {
                return this.ClientAuthenticationEnabledField;
            }
            set
            {
                this.ClientAuthenticationEnabledField = value;
                this.ClientAuthenticationEnabledSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElement("common-name")]
        public string CommonName
        {
            get
            {
                return this.CommonNameField;
            }
            set
            {
                this.CommonNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("server-authentication-enabled")]
        public bool? ServerAuthenticationEnabled
        {
            get
            {
                return this.ServerAuthenticationEnabledField;
            }
            set
            {
                this.ServerAuthenticationEnabledField = value;
                // The two flags are independent: raising ServerAuthenticationEnabledSpecified has
                // no effect on whether client-authentication-enabled is written.
                this.ServerAuthenticationEnabledSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElement("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }

    /// <summary>
    /// Maps no elements of its own, so the reply is read only through whatever its ApiResult base
    /// declares.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SecuritySslModifyResult : ApiResult
    {

    }
}
