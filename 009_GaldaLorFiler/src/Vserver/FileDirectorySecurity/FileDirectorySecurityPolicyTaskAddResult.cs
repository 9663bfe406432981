/*
 * Empty reply to the policy task add request.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
    [XmlRoot("results")]
    public class FileDirectorySecurityPolicyTaskAddResult : ApiResult
    {
    }
}
