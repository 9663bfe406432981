using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.SecurityCertificate
{
    /// <summary>
    /// The input for security-certificate-sign.
    /// <para>
    /// Sign a certificate signing request using CA or self-signed
    /// certificate with the given serial number.
    /// </para>
    /// </summary>
    [XmlRoot("security-certificate-sign")]
    public partial class SecurityCertificateSign : NaApi<SecurityCertificateSignResult>
    {
        private string CaSerialNumberField;
        private string CertificateAuthorityField;
        private string CsrField;
        private string DestinationField;
        private long? ExpireDaysField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpireDaysSpecified;
        private string FilepasswordField;
        private string FormatField;
        private string HashFunctionField;
        private string PasswordField;
        private string PrivateKeyField;
        private string UsernameField;
        private string VserverField;
        /// <summary>
        /// CA serial number.
        /// </summary>
        [XmlElement("ca-serial-number")]
        public string CaSerialNumber
        {
            get { return this.CaSerialNumberField; }
            set { this.CaSerialNumberField = value; }
        }

        /// <summary>
        /// Certificate Authority.
        /// </summary>
        [XmlElement("certificate-authority")]
        public string CertificateAuthority
        {
            get { return this.CertificateAuthorityField; }
            set { this.CertificateAuthorityField = value; }
        }

        /// <summary>
        /// The signing request to be signed. Like every string member here, a null value is left
        /// out of the XML rather than sent empty.
        /// </summary>
        [XmlElement("csr")]
        public string Csr
        {
            get { return this.CsrField; }
            set { this.CsrField = value; }
        }

        /// <summary>
        /// The file name where the signed certificate should be
        /// stored.
        /// </summary>
        [XmlElement("destination")]
        public string Destination
        {
            // The file name where the signed certificate is stored. The certificate text also
            // comes back in SignedCert on the result.
            get { return this.DestinationField; }
            set { this.DestinationField = value; }
        }

        /// <summary>
        /// Number of days until certificate expiration.
        /// </summary>
        [XmlElement("expire-days")]
        public long? ExpireDays
        {
            get { return this.ExpireDaysField; }
            set
            {
                this.ExpireDaysField = value;
                // ExpireDays is the only member with a Specified flag. The string members depend
                // on null alone to be left out.
                this.ExpireDaysSpecified = true;
            }
        }

        /// <summary>
        /// Password of the p12 file format
        /// of the certificate.
        /// </summary>
        [XmlElement("filepassword")]
        public string Filepassword
        {
            // Only relevant when Format is "P12". It is sent whenever it is non-null, whatever the
            // format.
            get { return this.FilepasswordField; }
            set { this.FilepasswordField = value; }
        }

        /// <summary>
        /// Format of the destination file.
        /// Possible values are: "PEM" and "P12". Default
        /// value is "PEM".
        /// </summary>
        [XmlElement("format")]
        public string Format
        {
            // No check is done here; the text is sent exactly as given. Leaving it null omits the
            // element, so the server default "PEM" applies.
            get { return this.FormatField; }
            set { this.FormatField = value; }
        }

        /// <summary>
        /// Type of the certificate's digital
        /// signature hashing function (Examples: "sha256", "sha128",
        /// "md5" etc.).
        /// </summary>
        [XmlElement("hash-function")]
        public string HashFunction
        {
            // Kept as a free string, so which names are accepted is decided by the server, not by
            // this type.
            get { return this.HashFunctionField; }
            set { this.HashFunctionField = value; }
        }

        /// <summary>
        /// Password to authenticate cluster accessing
        /// external resources.
        /// </summary>
        [XmlElement("password")]
        public string Password
        {
            get { return this.PasswordField; }
            set { this.PasswordField = value; }
        }

        /// <summary>
        /// Server Private Key in PEM format.
        /// </summary>
        [XmlElement("private-key")]
        public string PrivateKey
        {
            // Sent as plain element text in the request body, like the password members.
            get { return this.PrivateKeyField; }
            set { this.PrivateKeyField = value; }
        }

        /// <summary>
        /// Username to authenticate user accessing external
        /// resources.
        /// </summary>
        [XmlElement("username")]
        public string Username
        {
            get { return this.UsernameField; }
            set { this.UsernameField = value; }
        }

        /// <summary>
        /// The vserver that manages logical entities of a cluster.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}
