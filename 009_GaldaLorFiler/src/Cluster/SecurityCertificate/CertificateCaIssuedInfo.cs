using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.SecurityCertificate
{
    using System = global::System;
    /// <summary>
    /// One certificate issued by a certificate authority. The subject fields are plain strings, and
    /// only the two dates carry Specified flags.
    /// </summary>
    [XmlRoot("certificate-ca-issued-info")]
    public class CertificateCaIssuedInfo: NaSerializable
{
/// <summary>
/// ca-serial-number and serial-number are separate elements. Keep them apart when mapping.
/// </summary>
[XmlElement("ca-serial-number")]
public string CaSerialNumber
{
get { return this.CaSerialNumberField;}
set { this.CaSerialNumberField = value; }
}
/// <summary>
/// Provides storage for the <see cref="CaSerialNumber" /> property.
/// </summary>
private string CaSerialNumberField;




[XmlElement("certificate-authority")]
public string CertificateAuthority
{
get { return this.CertificateAuthorityField;}
set { this.CertificateAuthorityField = value; }
}
/// <summary>
/// Provides storage for the <see cref="CertificateAuthority" /> property.
/// </summary>
private string CertificateAuthorityField;




[XmlElement("common-name")]
public string CommonName
{
get { return this.CommonNameField;}
set { this.CommonNameField = value; }
}
/// <summary>
/// Provides storage for the <see cref="CommonName" /> property.
/// </summary>
private string CommonNameField;




[XmlElement("country")]
public string Country
{
get { return this.CountryField;}
set { this.CountryField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Country" /> property.
/// </summary>
private string CountryField;




[XmlElement("email-addr")]
public string EmailAddr
{
get { return this.EmailAddrField;}
set { this.EmailAddrField = value; }
}
/// <summary>
/// Provides storage for the <see cref="EmailAddr" /> property.
/// </summary>
private string EmailAddrField;




/// <summary>
/// Held as an int, not a DateTime. Convert it before comparing with clock values.
/// </summary>
[XmlElement("expiration-date")]
public System.Nullable<int> ExpirationDate
{
get { return this.ExpirationDateField;}
// Any assignment raises the Specified flag, even null. The same holds for RevocationDate.
set { this.ExpirationDateField = value; this.ExpirationDateSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="ExpirationDate" /> property.
/// </summary>
private System.Nullable<int> ExpirationDateField;

/// <summary>
/// Specifies whether the <see cref="ExpirationDate" property specified.
/// </summary>
[XmlIgnore]
private bool ExpirationDateSpecified;


[XmlElement("locality")]
public string Locality
{
get { return this.LocalityField;}
set { this.LocalityField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Locality" /> property.
/// </summary>
private string LocalityField;




[XmlElement("organization")]
public string Organization
{
get { return this.OrganizationField;}
set { this.OrganizationField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Organization" /> property.
/// </summary>
private string OrganizationField;




[XmlElement("organization-unit")]
public string OrganizationUnit
{
get { return this.OrganizationUnitField;}
set { this.OrganizationUnitField = value; }
}
/// <summary>
/// Provides storage for the <see cref="OrganizationUnit" /> property.
/// </summary>
private string OrganizationUnitField;




[XmlElement("revocation-date")]
public System.Nullable<int> RevocationDate
{
// Null means no revocation date was read, which is separate from the Status text.
get { return this.RevocationDateField;}
set { this.RevocationDateField = value; this.RevocationDateSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="RevocationDate" /> property.
/// </summary>
private System.Nullable<int> RevocationDateField;

/// <summary>
/// Specifies whether the <see cref="RevocationDate" property specified.
/// </summary>
[XmlIgnore]
private bool RevocationDateSpecified;


[XmlElement("serial-number")]
public string SerialNumber
{
get { return this.SerialNumberField;}
set { this.SerialNumberField = value; }
}
/// <summary>
/// Provides storage for the <see cref="SerialNumber" /> property.
/// </summary>
private string SerialNumberField;




[XmlElement("state")]
public string State
{
// State and Status map to different elements and must not be merged.
get { return this.StateField;}
set { this.StateField = value; }
}
/// <summary>
/// Provides storage for the <see cref="State" /> property.
/// </summary>
private string StateField;




[XmlElement("status")]
public string Status
{
get { return this.StatusField;}
set { this.StatusField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Status" /> property.
/// </summary>
private string StatusField;




[XmlElement("vserver")]
public string Vserver
{
get { return this.VserverField;}
set { this.VserverField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Vserver" /> property.
/// </summary>
private string VserverField;



/// <summary>
/// Initializes a new instance of the <see cref="CertificateCaIssuedInfo" /> class.
/// </summary>
public CertificateCaIssuedInfo()
{
}        
	}
}
