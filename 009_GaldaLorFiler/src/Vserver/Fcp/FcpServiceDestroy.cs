/*
 * Request with no members of its own, rooted at fcp-service-destroy.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fcp
{
    [XmlRoot("fcp-service-destroy")] 
    public class FcpServiceDestroy : NaApi<FcpServiceDestroyResult>
    { 
    }
}
