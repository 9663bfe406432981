using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.SecurityCertificate
{
    using System = global::System;
    /// <summary>
    /// Initializes a new instance of SecurityCertificateInstall
    /// </summary>
    ///
[XmlRoot("security-certificate-install")]
public class SecurityCertificateInstall : NaApi<SecurityCertificateInstallResult>
{
/// <summary>
/// The certificate text is sent as the element's content, as given.
/// </summary>
[XmlElement("certificate")]
public string Certificate
{
get {return this.CertificateField;}
set { this.CertificateField = value;}
}
/// <summary>
/// Provides storage for the <see cref="CertificateField" /> property.
/// </summary>
private string CertificateField;




[XmlArray("intermediate-cert-list")]
[XmlArrayItem("pubcertificate")]
public string[] IntermediateCertList
{
// One pubcertificate element is written per entry, in array order.
get {return this.IntermediateCertListField;}
set { this.IntermediateCertListField = value;}
}
/// <summary>
/// Provides storage for the <see cref="IntermediateCertListField" /> property.
/// </summary>
private string[] IntermediateCertListField;




[XmlElement("is-system-internal-certificate")]
public System.Nullable<bool> IsSystemInternalCertificate
{
get {return this.IsSystemInternalCertificateField;}
// Any assignment raises the Specified flag, null included.
set { this.IsSystemInternalCertificateField = value; this.IsSystemInternalCertificateSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="IsSystemInternalCertificateField" /> property.
/// </summary>
private System.Nullable<bool> IsSystemInternalCertificateField;

/// <summary>
/// Specifies whether the <see cref="IsSystemInternalCertificateField" property specified.
/// </summary>
[XmlIgnore]
private bool IsSystemInternalCertificateSpecified;


[XmlElement("kmip-server-ip")]
public string KmipServerIp
{
get {return this.KmipServerIpField;}
set { this.KmipServerIpField = value;}
}
/// <summary>
/// Provides storage for the <see cref="KmipServerIpField" /> property.
/// </summary>
private string KmipServerIpField;




[XmlElement("private-key")]
public string PrivateKey
{
// The key text is written into the request body like every other field. Anything that logs or
// stores the serialized request therefore holds the key too.
get {return this.PrivateKeyField;}
set { this.PrivateKeyField = value;}
}
/// <summary>
/// Provides storage for the <see cref="PrivateKeyField" /> property.
/// </summary>
private string PrivateKeyField;




[XmlElement("subtype")]
public string Subtype
{
get {return this.SubtypeField;}
set { this.SubtypeField = value;}
}
/// <summary>
/// Provides storage for the <see cref="SubtypeField" /> property.
/// </summary>
private string SubtypeField;




[XmlElement("type")]
public string Type
{
get {return this.TypeField;}
set { this.TypeField = value;}
}
/// <summary>
/// Provides storage for the <see cref="TypeField" /> property.
/// </summary>
private string TypeField;




[XmlElement("vserver")]
public string Vserver
{
get {return this.VserverField;}
set { this.VserverField = value;}
}
/// <summary>
/// Provides storage for the <see cref="VserverField" /> property.
/// </summary>
private string VserverField;

/// <summary>
/// Initializes a new instance of the <see cref="SecurityCertificateInstall" /> class.
/// </summary>
public SecurityCertificateInstall()
{
}

}
}
