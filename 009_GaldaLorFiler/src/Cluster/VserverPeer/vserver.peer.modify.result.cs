/*
 * Maps the empty reply to the vserver peer modify request from a results element.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.VserverPeer
{
    [XmlRoot("results")]
    public class VserverPeerModifyResult : ApiResult
    {
    }
}
