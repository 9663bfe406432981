/*
 * Reply type for a CHAP parameter modify call; it declares no elements.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("results")]
    public class IscsiInitiatorModifyChapParamsResult : ApiResult
    {
    }
}
