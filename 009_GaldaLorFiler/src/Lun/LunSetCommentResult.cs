/*
 * Empty reply to the comment change, adding no members.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("results")]
    public class LunSetCommentResult : ApiResult
    {
    }
}
