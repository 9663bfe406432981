using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.SecurityCertificate {

///<summary>
///Certificate information.
///</summary>
[XmlRoot("certificate-info")]
public partial class CertificateInfo : NaSerializable  {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpirationDateSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpireDaysSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StartDateSpecified;
        /// <summary>
    /// The Certificate Authority of an X.509 certificate.
    /// </summary>

    [XmlElement("certificate-authority")]
    public string CertificateAuthority {
        // This shape serves as a result record and also as the query and desired-attributes shape
        // in SecurityCertificateGetIter. Null string members are omitted from the XML, so unset
        // fields add no filter.
        get {
            return this.CertificateAuthorityField;
        }
        set {
            this.CertificateAuthorityField = value;
        }
    }

    private string CertificateAuthorityField;

    /// <summary>
    /// The common name of an X.509 certificate.
    /// </summary>

    [XmlElement("common-name")]
    public string CommonName {
        get {
            return this.CommonNameField;
        }
        set {
            this.CommonNameField = value;
        }
    }

    private string CommonNameField;

    /// <summary>
    /// Country of the X.509 certificate.
    /// </summary>

    [XmlElement("country")]
    public string Country {
        get {
            return this.CountryField;
        }
        set {
            this.CountryField = value;
        }
    }

    private string CountryField;

    /// <summary>
    /// Email-Address of the X.509 certificate.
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

    private string EmailAddressField;

    /// <summary>
    /// X.509 server certificate expiration time
    /// </summary>

    [XmlElement("expiration-date")]
    public Nullable<decimal> ExpirationDate {
        // The timestamp is decimal-typed, while StartDate is an int. It is null when the element
        // is absent.
        get {
            return this.ExpirationDateField;
        }
        set {
            this.ExpirationDateField = value;
            // Assigning the property sets ExpirationDateSpecified so XmlSerializer writes the
            // element, even when the value is null.
            ExpirationDateSpecified = true;
        }
    }

    private Nullable<decimal> ExpirationDateField;

    /// <summary>
    /// Indicates the number of days till expiration of certificate
    /// </summary>

    [XmlElement("expire-days")]
    public Nullable<int> ExpireDays {
        // ExpireDays is a separate count of days left. Nothing here derives it from ExpirationDate
        // or keeps the two in step.
        get {
            return this.ExpireDaysField;
        }
        set {
            this.ExpireDaysField = value;
            ExpireDaysSpecified = true;
        }
    }

    private Nullable<int> ExpireDaysField;

    /// <summary>
    /// The hash function used to generate a digital signature for an X.509 certificate.
    /// </summary>

    [XmlElement("hash-function")]
    public string HashFunction {
        get {
            return this.HashFunctionField;
        }
        set {
            this.HashFunctionField = value;
        }
    }

    private string HashFunctionField;

    /// <summary>
    /// The locality of an X.509 certificate.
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

    private string LocalityField;

    /// <summary>
    /// The organization of an X.509 certificate.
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

    private string OrganizationField;

    /// <summary>
    /// The organization unit of an X.509 certificate.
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

    private string OrganizationUnitField;

    /// <summary>
    /// Specify which SSL protocol will be used with this X.509 certificate. If the value
    /// is "all", this X.509 certificate will be used with SSLv3 and TLSv1 protocols.
    ///
    /// Possible values:
    /// <ul>
    /// <li> "sslv3"
    /// <p>
    /// sslv3 protocol
    /// </p>
    /// </li>
    /// <li> "tlsv1"
    /// <p>
    /// tlsv1 protocol
    /// </p>
    /// </li>
    /// <li> "tlsv11"
    /// <p>
    /// tlsv11 protocol
    /// </p>
    /// </li>
    /// <li> "tlsv12"
    /// <p>
    /// tlsv12 protocol
    /// </p>
    /// </li>
    /// <li> "SSLv3"
    /// <p>
    /// sslv3 protocol
    /// </p>
    /// </li>
    /// <li> "TLSv1"
    /// <p>
    /// tlsv1 protocol
    /// </p>
    /// </li>
    /// <li> "TLSv11"
    /// <p>
    /// tlsv11 protocol
    /// </p>
    /// </li>
    /// <li> "TLSv12"
    /// <p>
    /// tlsv12 protocol
    /// </p>
    /// </li>
    /// </ul>
    /// </summary>

    [XmlElement("protocol")]
    public string Protocol {
        // Lowercase ("tlsv12") and capitalized ("TLSv12") spellings both appear for each protocol,
        // so compare case-insensitively when reading. "all" covers SSLv3 and TLSv1 only.
        get {
            return this.ProtocolField;
        }
        set {
            this.ProtocolField = value;
        }
    }

    private string ProtocolField;

    /// <summary>
    /// The public part of a certificate in PEM format.
    /// </summary>

    [XmlElement("public-certificate")]
    public string PublicCertificate {
        // The value is PEM text, which begins with a "-----BEGIN CERTIFICATE-----" line.
        get {
            return this.PublicCertificateField;
        }
        set {
            this.PublicCertificateField = value;
        }
    }

    private string PublicCertificateField;

    /// <summary>
    /// The serial number of an X.509 certificate.
    /// </summary>

    [XmlElement("serial-number")]
    public string SerialNumber {
        // The serial number is kept as a string, so long values and leading zeros survive intact.
        get {
            return this.SerialNumberField;
        }
        set {
            this.SerialNumberField = value;
        }
    }

    private string SerialNumberField;

    /// <summary>
    /// The public key size of a certificate key pair in bits.
    ///
    /// Possible values:
    /// <ul>
    /// <li> "512"
    /// <p>
    /// 512 bits
    /// </p>
    /// </li>
    /// <li> "1024"
    /// <p>
    /// 1024 bits
    /// </p>
    /// </li>
    /// <li> "1536"
    /// <p>
    /// 1536 bits
    /// </p>
    /// </li>
    /// <li> "2048"
    /// <p>
    /// 2048 bits
    /// </p>
    /// </li>
    /// </ul>
    /// </summary>

    [XmlElement("size")]
    public string Size {
        // The key size is in bits but held as a string. Parse it before comparing, because as text
        // "512" sorts after "2048".
        get {
            return this.SizeField;
        }
        set {
            this.SizeField = value;
        }
    }

    private string SizeField;

    /// <summary>
    /// X.509 server certificate Start of validity
    /// </summary>

    [XmlElement("start-date")]
    public Nullable<int> StartDate {
        get {
            return this.StartDateField;
        }
        set {
            this.StartDateField = value;
            // Assigning the property sets StartDateSpecified, null included.
            StartDateSpecified = true;
        }
    }

    private Nullable<int> StartDateField;

    /// <summary>
    /// State of the X.509 certificate.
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

    private string StateField;

    /// <summary>
    /// The certificate subtype.
    ///
    /// Possible values:
    /// <ul>
    /// <li> "self-signed"
    /// <p>
    /// Self-signed certificate
    /// </p>
    /// </li>
    /// </ul>
    /// </summary>

    [XmlElement("subtype")]
    public string Subtype {
        // Only "self-signed" is listed.
        get {
            return this.SubtypeField;
        }
        set {
            this.SubtypeField = value;
        }
    }

    private string SubtypeField;

    /// <summary>
    /// The type of an X.509 certificate.
    ///
    /// Possible values:
    /// <ul>
    /// <li> "client"
    /// <p>
    /// SSL client certificate
    /// </p>
    /// </li>
    /// <li> "server"
    /// <p>
    /// SSL server certificate
    /// </p>
    /// </li>
    /// <li> "server-ca"
    /// <p>
    /// Server Certificate Authority
    /// </p>
    /// </li>
    /// <li> "client-ca"
    /// <p>
    /// Client Certificate Authority
    /// </p>
    /// </li>
    /// <li> "root-ca"
    /// <p>
    /// Root Certificate Authority
    /// </p>
    /// </li>
    /// </ul>
    /// </summary>

    [XmlElement("type")]
    public string Type {
        // "server-ca", "client-ca" and "root-ca" are authorities, while "client" and "server" are
        // end certificates.
        get {
            return this.TypeField;
        }
        set {
            this.TypeField = value;
        }
    }

    private string TypeField;

    /// <summary>
    /// Name of the Vserver where the certificate is located/will be installed
    ///
    /// Possible values:
    /// <ul>
    /// <li> "SYSTEMVSERVER"
    /// <p>
    /// SYSTEMVSERVER
    /// </p>
    /// </li>
    /// </ul>
    /// </summary>

    [XmlElement("vserver")]
    public string Vserver {
        // "SYSTEMVSERVER" is the only listed value, and it is sent in uppercase as given.
        get {
            return this.VserverField;
        }
        set {
            this.VserverField = value;
        }
    }

    private string VserverField;
}
}
