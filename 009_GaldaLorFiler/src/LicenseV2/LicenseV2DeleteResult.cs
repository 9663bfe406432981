/*
 * Empty reply to the license deletion request.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.LicenseV2
{
    [XmlRoot("results")]
    public class LicenseV2DeleteResult : ApiResult
    {
    }
}
