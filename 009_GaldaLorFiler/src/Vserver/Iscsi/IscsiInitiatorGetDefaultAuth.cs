/*
 * Request for iscsi-initiator-get-default-auth with no parameters, typed to
 * IscsiInitiatorGetDefaultAuthResult through NaApi.
 */
namespace GaldaLor.Filer.Vserver.Iscsi;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("iscsi-initiator-get-default-auth")]
// ReSharper disable RedundantNameQualifier
public class IscsiInitiatorGetDefaultAuth : NaApi<IscsiInitiatorGetDefaultAuthResult>
{
}
