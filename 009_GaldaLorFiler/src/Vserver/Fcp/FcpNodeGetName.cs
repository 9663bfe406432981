/*
 * Parameterless request whose reply is FcpNodeGetNameResult.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fcp
{
    [XmlRoot("fcp-node-get-name")]
    public class FcpNodeGetName : NaApi<FcpNodeGetNameResult>
    {
    }
}
