/*
 * Maps the empty reply to the node rename request from a results element.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.System
{
    [XmlRoot("results")]
    public class SystemNodeRenameResult : ApiResult
    {
    }
}
