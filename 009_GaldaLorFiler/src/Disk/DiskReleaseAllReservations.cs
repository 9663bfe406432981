/*
 * Parameterless request for disk-release-all-reservations, serialized as an empty root element,
 * with an empty result type.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Disk
{
    [XmlRoot("disk-release-all-reservations")]
    public class DiskReleaseAllReservations : NaApi<DiskReleaseAllReservationsResult>
    {

    }

    [XmlRoot("results")]
    public class DiskReleaseAllReservationsResult : ApiResult
    {
    }

}
