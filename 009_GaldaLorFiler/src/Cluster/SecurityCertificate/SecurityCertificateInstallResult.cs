using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.SecurityCertificate
{
    /// <summary>
    /// Initializes a new instance of SecurityCertificateInstallResult
    /// </summary>
    [XmlRoot("results")]
public class SecurityCertificateInstallResult : ApiResult
{
/// <summary>
/// Initializes a new instance of the <see cref="SecurityCertificateInstallResult" /> class.
/// </summary>
public SecurityCertificateInstallResult()
{
}

}
}
