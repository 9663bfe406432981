/*
 * Empty reply to the adapter statistics reset, adding nothing to ApiResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fcp
{
    [XmlRoot("results")]
    public class FcpAdapterResetStatsResult : ApiResult
    {
    }
}
