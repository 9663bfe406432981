/*
 * Empty reply for iscsi-initiator-set-default-auth, adding no elements to ApiResult.
 */
using GaldaLor.Filer.Iscsi;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Iscsi
{
    [XmlRoot("results")]
    public class IscsiInitiatorSetDefaultAuthResult : ApiResult
    {
    }
}
