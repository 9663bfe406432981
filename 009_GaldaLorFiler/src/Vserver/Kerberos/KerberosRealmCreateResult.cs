/*
 * Empty response type for kerberos-realm-create; it adds nothing to ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Kerberos;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("results")]
// ReSharper disable RedundantNameQualifier
public class KerberosRealmCreateResult : global::GaldaLor.ApiResult
{
}
