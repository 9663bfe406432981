/*
 * Request naming a peer cluster and an offer expiration value, paired with a result type that adds
 * nothing to ApiResult.
 */
namespace GaldaLor.Filer.Cluster.ClusterPeer
{

    using global::System.Xml.Serialization;

    [XmlRoot( "cluster-peer-authn-offer-modify" )]
    public partial class ClusterPeerAuthnOfferModify : GaldaLor.NaApi<GaldaLor.Filer.Cluster.ClusterPeer.ClusterPeerAuthnOfferModifyResult>
    {
        /// <summary>
        /// The int has no Specified flag, so offer-expiration is always sent and is 0 when never
        /// set.
        /// </summary>
        private int OfferExpirationField;
        private string PeerClusterNameField;
        [XmlElement( "offer-expiration" )]
            public int OfferExpiration
            { get { return OfferExpirationField; } set { OfferExpirationField = value; } }

        [XmlElement( "peer-cluster-name" )]
            public string PeerClusterName
            { get { return PeerClusterNameField; } set { PeerClusterNameField = value; } }
    }
}
