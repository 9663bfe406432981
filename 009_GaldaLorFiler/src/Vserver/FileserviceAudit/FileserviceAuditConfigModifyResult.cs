/*
 * Response with no members of its own, read from root results.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.FileserviceAudit
{
    [XmlRoot("results")] 
    public class FileserviceAuditConfigModifyResult : ApiResult
    { 
    }
}
