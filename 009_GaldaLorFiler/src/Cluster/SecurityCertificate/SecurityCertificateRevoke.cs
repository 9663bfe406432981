/*
 * Defines the request to revoke a certificate and its reply type. SecurityCertificateRevoke
 * carries five strings bound to elements under a security-certificate-revoke root. Serial numbers
 * are kept as text, so leading zeros or letters survive unchanged. SecurityCertificateRevokeResult
 * declares no members, which leaves any reply content to the ApiResult base, and NaApi's type
 * argument pairs the two classes.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.SecurityCertificate {
/// <summary>
/// Result of revoking a certificate.
/// </summary>
[XmlRoot(ElementName="results")]
public class SecurityCertificateRevokeResult : GaldaLor.ApiResult {
}


/// <summary>
/// This API revokes a certificate.
/// </summary>
[XmlRoot(ElementName="security-certificate-revoke")]
public class SecurityCertificateRevoke : GaldaLor.NaApi<SecurityCertificateRevokeResult> {
              /// <summary>
              /// CaSerialNumber and SerialNumber are separate elements; setting one neither fills
              /// nor checks the other.
              /// </summary>
              [XmlElement(ElementName="ca-serial-number")]
              public string CaSerialNumber {
                  get { return CaSerialNumberField; }
                  set { CaSerialNumberField = value; }
              }
              private string CaSerialNumberField;
              [XmlElement(ElementName="certificate-authority")]
              public string CertificateAuthority {
                  get { return CertificateAuthorityField; }
                  set { CertificateAuthorityField = value; }
              }
              private string CertificateAuthorityField;
              [XmlElement(ElementName="common-name")]
              public string CommonName {
                  get { return CommonNameField; }
                  set { CommonNameField = value; }
              }
              private string CommonNameField;
              [XmlElement(ElementName="serial-number")]
              public string SerialNumber {
                  get { return SerialNumberField; }
                  set { SerialNumberField = value; }
              }
              private string SerialNumberField;
              /// <summary>
              /// Vserver is sent as given; when it is unset, the element is simply absent from the
              /// request.
              /// </summary>
              [XmlElement(ElementName="vserver")]
              public string Vserver {
                  get { return VserverField; }
                  set { VserverField = value; }
              }
              private string VserverField;
}
}
