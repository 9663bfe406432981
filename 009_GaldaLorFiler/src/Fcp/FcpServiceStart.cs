/*
 * Request with no parameters, serialized as an empty fcp-service-start element.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fcp
{
    [XmlRoot("fcp-service-start")]
    public class FcpServiceStart : NaApi<FcpServiceStartResult>
    {
    }
}
