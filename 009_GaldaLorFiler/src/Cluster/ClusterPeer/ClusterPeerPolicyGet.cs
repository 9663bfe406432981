/*
 * Maps cluster-peer-policy-get, which sends an optional desired-attributes template and reads a
 * single ClusterPeerPolicy from the attributes element of a results reply.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ClusterPeer
{
    [XmlRoot(ElementName = "cluster-peer-policy-get")]
    public class ClusterPeerPolicyGet : NaApi<ClusterPeerPolicyGetResult>
    {
        [XmlElement(ElementName = "desired-attributes")]
        public ClusterPeerPolicy DesiredAttributes { get; set; }
    }

    [XmlRoot(ElementName = "results")]
    public class ClusterPeerPolicyGetResult : ApiResult
    {
        [XmlElement(ElementName = "attributes")]
        public ClusterPeerPolicy Attributes { get; set; }
        
    }
}
