/*
 * Empty reply to the initiator auth delete request.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("results")]
    public class IscsiInitiatorDeleteAuthResult : ApiResult
    {
    }
}
