/*
 * Request for iscsi-service-status with no parameters, typed to IscsiServiceStatusResult through
 * NaApi.
 */
namespace GaldaLor.Filer.Vserver.Iscsi;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("iscsi-service-status")]
// ReSharper disable RedundantNameQualifier
public class IscsiServiceStatus : NaApi<IscsiServiceStatusResult>
{
}
