using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.SecurityCertificate
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_security-certificate-get.1.html">na_security-certificate-get</a></para>
    /// </summary>
    [XmlRoot("security-certificate-get")]
    public partial class SecurityCertificateGet : NaApi<SecurityCertificateGetResult>
    {
        private string CertificateAuthorityField;
        private string CommonNameField;
        private Filer.Vserver.SecurityCertificate.CertificateInfo DesiredAttributesField;
        private string SerialNumberField;
        private string SubtypeField;
        private string TypeField;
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
            // Required, together with SerialNumber; the setter does not reject null.
            get { return this.CertificateAuthorityField; }
            set { this.CertificateAuthorityField = value; }
        }

        /// <summary>
        /// <para>Specifies the common-name of the certificate.</para>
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
        /// <para>This is for internal use only.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("desired-attributes")]        
        public Filer.Vserver.SecurityCertificate.CertificateInfo DesiredAttributes
        {
            // Null leaves desired-attributes out of the request. It uses the same CertificateInfo
            // type that comes back in Attributes.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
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
            // Serial number of the certificate to fetch; required by the call.
            get { return this.SerialNumberField; }
            set { this.SerialNumberField = value; }
        }

        /// <summary>
        /// <para>Specifies the Certificate subtype used by IPsec
        /// only when type is CA.</para>
        /// <para>Possible values:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// <c>end</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>intermediate</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>root</c>
        /// </para>
        /// </item>
        /// </list>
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
        [XmlElement("subtype")]        
        public string Subtype
        {
            // Applies only when Type is ca. The accepted values are end, intermediate and root,
            // sent as the raw string with no check.
            get { return this.SubtypeField; }
            set { this.SubtypeField = value; }
        }

        /// <summary>
        /// <para>Specifies the type of certificate to generate.</para>
        /// <para>Possible values:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// <c>ca</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>server</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>server-ca</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>client</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>client-ca</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>root-ca</c>
        /// </para>
        /// </item>
        /// </list>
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
        [XmlElement("type")]        
        public string Type
        {
            // Free text checked against nothing here; the documented values are ca, server,
            // server-ca, client, client-ca and root-ca.
            get { return this.TypeField; }
            set { this.TypeField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public SecurityCertificateGet() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class SecurityCertificateGetResult : ApiResult
    {
        private Filer.Vserver.SecurityCertificate.CertificateInfo AttributesField;
        /// <summary>
        /// <para>Certificate Information</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("attributes")]        
        public Filer.Vserver.SecurityCertificate.CertificateInfo Attributes
        {
            // A single CertificateInfo, not an array, because the request names one certificate.
            // It is null when the response has no attributes element.
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }

        /// <summary>
        /// XmlSerializer calls this constructor when reading the response.
        /// </summary>
        public SecurityCertificateGetResult() : base() {}
    }
}
