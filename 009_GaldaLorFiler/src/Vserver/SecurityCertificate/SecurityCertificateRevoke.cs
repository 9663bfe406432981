using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.SecurityCertificate
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_security-certificate-revoke.1.html">na_security-certificate-revoke</a></para>
    /// </summary>
    [XmlRoot("security-certificate-revoke")]
    public partial class SecurityCertificateRevoke : NaApi<SecurityCertificateRevokeResult>
    {
        private string CaSerialNumberField;
        private string CertificateAuthorityField;
        private string CommonNameField;
        private string SerialNumberField;
        private string VserverField;
        /// <summary>
        /// <para>Specifies the Serial number of this certificate's
        /// issuing Certificate Authority (CA).</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>true</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("ca-serial-number")]        
        public string CaSerialNumber
        {
            // Required together with CertificateAuthority, SerialNumber and Vserver. The setters
            // accept null, so nothing in this class stops a request without them from being sent.
            get { return this.CaSerialNumberField; }
            set { this.CaSerialNumberField = value; }
        }

        /// <summary>
        /// <para>Specifies the Certificate Authority associated
        /// with the certificate.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>true</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("certificate-authority")]        
        public string CertificateAuthority
        {
            // The issuing CA by name; with CaSerialNumber it identifies which issuer's certificate
            // is revoked.
            get { return this.CertificateAuthorityField; }
            set { this.CertificateAuthorityField = value; }
        }

        /// <summary>
        /// <para>Specifies the Common Name for the certificate.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("common-name")]        
        public string CommonName
        {
            // Optional; null omits common-name from the request.
            get { return this.CommonNameField; }
            set { this.CommonNameField = value; }
        }

        /// <summary>
        /// <para>Specifies the Serial number of the certificate.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>true</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("serial-number")]        
        public string SerialNumber
        {
            // Serial number of the certificate itself, not of its issuing CA, which goes in
            // CaSerialNumber.
            get { return this.SerialNumberField; }
            set { this.SerialNumberField = value; }
        }

        /// <summary>
        /// <para>Vserver for the Vserver-hosted certificate.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>true</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("vserver")]        
        public string Vserver
        {
            // Names the Vserver hosting the certificate; required by the call.
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public SecurityCertificateRevoke() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class SecurityCertificateRevokeResult : ApiResult
    {
        /// <summary>
        /// The result has no members of its own; a successful revoke returns no data beyond what
        /// ApiResult carries.
        /// </summary>
        public SecurityCertificateRevokeResult() : base() {}
    }
}
