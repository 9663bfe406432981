/*
 * Empty reply type for the ownership removal request. It adds no members to ApiResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Disk
{
    [XmlRoot("results")]
    public class DiskSanownRemoveOwnershipResult : ApiResult
    {
    }
}
