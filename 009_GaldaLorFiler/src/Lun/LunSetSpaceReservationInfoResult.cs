/*
 * Empty reply for lun-set-space-reservation-info, adding no elements to ApiResult.
 */
using GaldaLor.Filer.Lun;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("results")]
    public class LunSetSpaceReservationInfoResult : ApiResult
    {
    }
}
