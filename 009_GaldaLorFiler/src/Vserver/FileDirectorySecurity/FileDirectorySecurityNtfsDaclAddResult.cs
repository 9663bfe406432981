/*
 * Empty reply to the NTFS DACL add request.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
    [XmlRoot("results")]
    public class FileDirectorySecurityNtfsDaclAddResult : ApiResult
    {
    }
}
