/*
 * Declares no members; its content is whatever ApiResult supplies.
 */
namespace GaldaLor.Filer.Cluster.ClusterPeer
{

    using global::System.Xml.Serialization;

    [XmlRoot( "results" )]
    public class ClusterPeerAuthnOfferModifyResult : GaldaLor.ApiResult
    {
    }
}
