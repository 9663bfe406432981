using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.SecurityCertificate
{
    /// <summary>
    /// The output for security-certificate-sign.
    /// <para>
    /// Sign a certificate signing request using CA or self-signed
    /// certificate with the given serial number.
    /// </para>
    /// </summary>
    [XmlRoot("results")]
    public partial class SecurityCertificateSignResult : ApiResult
    {
        private string SignedCertField;
        /// <summary>
        /// Signed certificate in PEM format.
        /// </summary>
        [XmlElement("signed-cert")]
        public string SignedCert
        {
            // PEM text of the signed certificate. Null when the response has no signed-cert
            // element.
            get { return this.SignedCertField; }
            set { this.SignedCertField = value; }
        }
    }
}
