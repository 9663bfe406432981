/*
 * Holds the SSL settings of one vserver as an XmlSerializer-mapped record under a vserver-ssl-info
 * root. Certificate details stay as strings. The two authentication switches are nullable
 * booleans, so a reply that omits one leaves it null instead of false. Every property simply reads
 * and writes its backing field.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.SecuritySsl {
[XmlRoot(ElementName="vserver-ssl-info")]
public class VserverSslInfo : GaldaLor.NaSerializable {
              [XmlElement(ElementName="certificate-authority")]
              public string CertificateAuthority {
                  get { return CertificateAuthorityField; }
                  set { CertificateAuthorityField = value; }
              }
              private string CertificateAuthorityField;
              /// <summary>
              /// The serial number is text, so its format is kept exactly as received.
              /// </summary>
              [XmlElement(ElementName="certificate-serial-number")]
              public string CertificateSerialNumber {
                  get { return CertificateSerialNumberField; }
                  set { CertificateSerialNumberField = value; }
              }
              private string CertificateSerialNumberField;
              /// <summary>
              /// Setting ClientAuthenticationEnabled, even to null, marks
              /// ClientAuthenticationEnabledSpecified true; the flag is never turned back to false.
              /// </summary>
              [XmlElement(ElementName="client-authentication-enabled")]
              public bool? ClientAuthenticationEnabled {
                  get { return ClientAuthenticationEnabledField; }
                  set { ClientAuthenticationEnabledField = value; ClientAuthenticationEnabledSpecified = true; }
              }
              private bool? ClientAuthenticationEnabledField;
                private bool ClientAuthenticationEnabledSpecified = false;
              [XmlElement(ElementName="common-name")]
              public string CommonName {
                  get { return CommonNameField; }
                  set { CommonNameField = value; }
              }
              private string CommonNameField;
              /// <summary>
              /// Works like ClientAuthenticationEnabled: null means not stated, and assignment sets
              /// its own Specified flag, independent of the client flag.
              /// </summary>
              [XmlElement(ElementName="server-authentication-enabled")]
              public bool? ServerAuthenticationEnabled {
                  get { return ServerAuthenticationEnabledField; }
                  set { ServerAuthenticationEnabledField = value; ServerAuthenticationEnabledSpecified = true; }
              }
              private bool? ServerAuthenticationEnabledField;
                private bool ServerAuthenticationEnabledSpecified = false;
              [XmlElement(ElementName="vserver")]
              public string Vserver {
                  get { return VserverField; }
                  set { VserverField = value; }
              }
              private string VserverField;
}
}
