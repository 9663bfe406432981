/*
 * Reply type with no members of its own beyond ApiResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Iscsi
{
    [XmlRoot("results")]
    public class IscsiAdapterStatsListInfoResult : ApiResult
    {
    }
}
