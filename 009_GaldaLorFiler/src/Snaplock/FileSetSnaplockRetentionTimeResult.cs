/*
 * Empty reply for file-set-snaplock-retention-time, adding no elements to ApiResult.
 */
using GaldaLor.Filer.Snaplock;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
    [XmlRoot("results")]
    public class FileSetSnaplockRetentionTimeResult : ApiResult
    {
    }
}
